/*
 * Damage to the planet, from a hit or a crash, goes to the battle as the same Get_Damage call.
 */
using UnityEngine;

public class Planet_Battle : MonoBehaviour {

	public void Damaged(int damage_)
	{
		GameScript_Battle_Game.instance.Get_Damage(damage_);
	}

	public void Damaged_Crash(int damage_)
	{
		GameScript_Battle_Game.instance.Get_Damage(damage_);
	}
}
