using UnityEngine;
using System.Collections;

/// <summary>
/// The logo and loading scenes: after Delay seconds, moves on to the scene named Next.
/// </summary>
public class SceneLoader : MonoBehaviour {

	public string Next;
	public float Delay = 0.5f;

	IEnumerator Start ()
	{
		yield return new WaitForSeconds(Delay);
		Application.LoadLevel(Next);
	}
}
