/*
 * Locks and unlocks lobby buttons by player level, and moves the menu to a newly opened feature.
 * Check_Btn_Unlock first locks every button and then unlocks each one whose level threshold from
 * Unlock_Lv_Manager the player has reached. Open_New_Lv takes the exact level just reached and
 * sets GameScript_Main's menu state fields before calling selectbot to open the matching panel.
 * Awake sets the static instance before any Start runs, so other scripts can call it from their
 * own Start.
 */
using UnityEngine;

public class Lobby_Btn_UnlockManager : MonoBehaviour {

	public static Lobby_Btn_UnlockManager instance;
	
	/// <summary>
	/// Each collider array is paired by index with the lock image array that follows it, and each
	/// must be at least as long, because the reset loops walk the image arrays.
	/// </summary>
	public BoxCollider[] BTN_BOT_COLLIDER;
	public GameObject[] BTN_BOT_LOCKIMG;
	public BoxCollider[] BTN_TAP_COLLIDER;
	public GameObject[] BTN_TAP_LOCKIMG;
	public BoxCollider[] BTN_INTAP_COLLIDER;
	public GameObject[] BTN_INTAP_LOCKIMG;

	public GameObject BTN_PLUS_TP;
	public GameObject BTN_PLUS_LP;

	void Awake () 
	{
		instance=this;	
	}
	void Start ()
	{
		Check_Btn_Unlock();
	}
	
	public void Open_New_Lv(int lv_)
	{
		// These tests are separate ifs, not else-ifs. If two thresholds share a level, the last
		// matching block sets the final panel. A level that matches none of them changes nothing,
		// and this method does not refresh the lock state itself.
		if(lv_==Unlock_Lv_Manager.instance.LV_TURRET_BTN)
		{
			GameScript_Main.instance.State_Turret=0;GameScript_Main.instance.selectbot(0);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
		{
			GameScript_Main.instance.State_Turret=1;GameScript_Main.instance.selectbot(0);
		}		
		if(lv_==Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
		{
			GameScript_Main.instance.State_Turret=2;GameScript_Main.instance.selectbot(0);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP)
		{
			GameScript_Main.instance.State_Turret=3;GameScript_Main.instance.selectbot(0);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_SKILL_1_INTAP)
		{
			GameScript_Main.instance.State_Mship=1;GameScript_Main.instance.State_Middle_3_2=0;GameScript_Main.instance.selectbot(2);
		}		
		if(lv_==Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP)
		{
			GameScript_Main.instance.State_Mship=1;GameScript_Main.instance.State_Middle_3_2=1;GameScript_Main.instance.selectbot(2);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP)
		{
			GameScript_Main.instance.State_Mship=1;GameScript_Main.instance.State_Middle_3_2=2;GameScript_Main.instance.selectbot(2);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
		{
			GameScript_Main.instance.selectbot(6);
		}		
		if(lv_==Unlock_Lv_Manager.instance.LV_RESERCH_BTN)
		{
			GameScript_Main.instance.State_Reserch=0;GameScript_Main.instance.selectbot(1);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
		{
			GameScript_Main.instance.State_Planet=1;GameScript_Main.instance.selectbot(3);
		}
		if(lv_==Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP)
		{
			GameScript_Main.instance.State_Planet=2;GameScript_Main.instance.selectbot(3);
		}
	}
	
	
	
	public void Check_Btn_Unlock()
	{
		int Now_Lv_Player=Singleton<DataManager>.Instance.gameData.playerLevel;
		BTN_PLUS_TP.SetActive(false);BTN_PLUS_LP.SetActive(false);
		// Locking everything first means a lower level, such as one from reloaded data, locks
		// buttons again instead of leaving them open.
		for(int i=0;i<BTN_BOT_LOCKIMG.Length;i++)
		{
			BTN_BOT_LOCKIMG[i].SetActive(true);BTN_BOT_COLLIDER[i].enabled=false;
		}
		for(int i=0;i<BTN_TAP_LOCKIMG.Length;i++)
		{
			BTN_TAP_LOCKIMG[i].SetActive(true);BTN_TAP_COLLIDER[i].enabled=false;
		}
		for(int i=0;i<BTN_INTAP_LOCKIMG.Length;i++)
		{
			BTN_INTAP_LOCKIMG[i].SetActive(true);BTN_INTAP_COLLIDER[i].enabled=false;
		}
		
		/////Bot
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_TURRET_BTN)
		{
			BTN_BOT_LOCKIMG[0].SetActive(false);BTN_BOT_COLLIDER[0].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_RESERCH_BTN)
		{
			BTN_BOT_LOCKIMG[1].SetActive(false);BTN_BOT_COLLIDER[1].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_MSHIP_BTN)
		{
			BTN_BOT_LOCKIMG[2].SetActive(false);BTN_BOT_COLLIDER[2].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_PLANET_BTN)
		{
			BTN_BOT_LOCKIMG[3].SetActive(false);BTN_BOT_COLLIDER[3].enabled=true;
		}				
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SHOP_BTN)
		{
			BTN_BOT_LOCKIMG[4].SetActive(false);BTN_BOT_COLLIDER[4].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
		{
			BTN_BOT_LOCKIMG[5].SetActive(false);BTN_BOT_COLLIDER[5].enabled=true;
		}		
		
		///Tap
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
		{
			BTN_TAP_LOCKIMG[0].SetActive(false);BTN_TAP_COLLIDER[0].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
		{
			BTN_TAP_LOCKIMG[1].SetActive(false);BTN_TAP_COLLIDER[1].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP)
		{
			BTN_TAP_LOCKIMG[2].SetActive(false);BTN_TAP_COLLIDER[2].enabled=true;
		}	
		// Both plus buttons are hidden by the reset and come back only with this threshold.
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_RESERCH_TAP_2)
		{
			BTN_TAP_LOCKIMG[3].SetActive(false);BTN_TAP_COLLIDER[3].enabled=true;
			
			BTN_PLUS_LP.SetActive(true);
			BTN_PLUS_TP.SetActive(true);
		}		
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_RESERCH_TAP_3)
		{
			BTN_TAP_LOCKIMG[4].SetActive(false);BTN_TAP_COLLIDER[4].enabled=true;
		}	
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_RESERCH_TAP_4)
		{
			BTN_TAP_LOCKIMG[5].SetActive(false);BTN_TAP_COLLIDER[5].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SKILL_TAP)
		{
			BTN_TAP_LOCKIMG[6].SetActive(false);BTN_TAP_COLLIDER[6].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_MSHIP_TAP)
		{
			BTN_TAP_LOCKIMG[7].SetActive(false);BTN_TAP_COLLIDER[7].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
		{
			BTN_TAP_LOCKIMG[8].SetActive(false);BTN_TAP_COLLIDER[8].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP)
		{
			BTN_TAP_LOCKIMG[9].SetActive(false);BTN_TAP_COLLIDER[9].enabled=true;
		}		
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP)
		{
			BTN_TAP_LOCKIMG[10].SetActive(false);BTN_TAP_COLLIDER[10].enabled=true;
		}
		
		
		////IN_Tap
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SKILL_1_INTAP)
		{
			BTN_INTAP_LOCKIMG[0].SetActive(false);BTN_INTAP_COLLIDER[0].enabled=true;
		}		
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP)
		{
			BTN_INTAP_LOCKIMG[1].SetActive(false);BTN_INTAP_COLLIDER[1].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP)
		{
			BTN_INTAP_LOCKIMG[2].SetActive(false);BTN_INTAP_COLLIDER[2].enabled=true;
		}
		if(Now_Lv_Player>=Unlock_Lv_Manager.instance.LV_SKILL_4_INTAP)
		{
			BTN_INTAP_LOCKIMG[3].SetActive(false);BTN_INTAP_COLLIDER[3].enabled=true;
		}
		
	}
}
