using UnityEngine;
using System.Collections;

/// <summary>
/// Skill 3: flies up for FlyTime, then hits every enemy on the field with S3_DAM.
/// </summary>
public class Skill_Missile : MonoBehaviour
{
	public float FlyTime = 0.7f;
	public float Speed = 5f;
	public float TopY = 4.5f;
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds(FlyTime);
		double dam_ = DataBaseScript.instance.STATE_GAME == 1 ? GameScript_Main.instance.S3_DAM : GameScript_Battle_Game.instance.S3_DAM;
		foreach(GameObject ob_ in Turret_Shot.Enemies(TopY))
		{
			ob_.SendMessage("Damaged", dam_, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(gameObject);
	}
	
	void Update()
	{
		transform.Translate(Vector3.up * Speed * Time.deltaTime, Space.World);
	}
}
