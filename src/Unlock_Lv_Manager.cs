/*
 * Unlock levels for the lobby, editable in the inspector and read through the instance that Awake
 * sets.
 */
using UnityEngine;

public class Unlock_Lv_Manager : MonoBehaviour
{
	public static Unlock_Lv_Manager instance;

	// Player level at which each lobby button, tab and skill tab opens.
	public int LV_TURRET_BTN = 1;
	public int LV_SHOP_BTN = 1;
	public int LV_TURRET_TAP_SIDE = 2;
	/// <summary>
	/// Levels may repeat: the ship button and its tab both open at level 3.
	/// </summary>
	public int LV_MSHIP_BTN = 3;
	public int LV_MSHIP_TAP = 3;
	public int LV_RESERCH_BTN = 4;
	public int LV_TURRET_TAP_SUB = 5;
	public int LV_PLANET_BTN = 6;
	public int LV_PLANET_BATTLE_TAP = 6;
	public int LV_SKILL_TAP = 7;
	public int LV_SKILL_1_INTAP = 7;
	public int LV_ISHIP_BTN = 8;
	public int LV_RESERCH_TAP_2 = 9;
	public int LV_TURRET_TAP_SP = 10;
	public int LV_SKILL_2_INTAP = 11;
	public int LV_BOSS_RAID_TAP = 12;
	public int LV_RESERCH_TAP_3 = 13;
	public int LV_SHOP_ITEM_TAP = 14;
	public int LV_SKILL_3_INTAP = 15;
	public int LV_RESERCH_TAP_4 = 17;
	public int LV_SKILL_4_INTAP = 20;

	void Awake()
	{
		instance = this;
	}
}
