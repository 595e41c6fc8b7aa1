/*
 * Spawns the buy effect prefab at the lobby player's position, keeping the prefab's own rotation.
 */
using UnityEngine;

public class LobbyObManager : MonoBehaviour {

	public static LobbyObManager instance;

	public GameObject EF_BUY_OB;

	void Awake () {instance=this;}

	public void EF_BUY()
	{
		Instantiate(EF_BUY_OB,GameScript_Main.instance.PlayerOb.transform.position,EF_BUY_OB.transform.rotation);
	}
}
