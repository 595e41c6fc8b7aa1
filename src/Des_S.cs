/*
 * Destroys its own GameObject TimeDes seconds after Start through a coroutine, 0.5 seconds by
 * default.
 */
using UnityEngine;
using System.Collections;

public class Des_S : MonoBehaviour
{
	public float TimeDes = 0.5f;
	
	void Start ()
	{
		StartCoroutine("DesThisOb",TimeDes);
	}
	
	
	void Update ()
	{
	
	}
	IEnumerator DesThisOb(float timedes)
	{
		yield return new WaitForSeconds(timedes);
		Destroy(this.gameObject);
	}
}
