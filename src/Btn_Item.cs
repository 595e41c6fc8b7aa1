/*
 * Fills one item row at index NUMTHIS from saved game data and DataBaseScript, showing stats for
 * the current level and, when owned and below the level cap, the next level's damage beside it.
 * CheckData runs from Start and on every later enable; SendUnderBtnNum first passes NUMTHIS to all
 * four child buttons, and CheckData then hides those that do not apply. The damage colour marks
 * state: white when owned, green at the cap, gray when not owned.
 */
using UnityEngine;

public class Btn_Item : MonoBehaviour
{	
	public int NUMTHIS;
	public UISprite Sprite_Item;
	public UILabel Label_Tp;
	public UILabel Label_Plus;
	public GameObject BTN_INFOR;
	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Dam;
	public UILabel Label_AtSpeed;
	public UILabel Label_BuyPrice;
	public UILabel Label_UpgradePrice;
	public UILabel Label_LockText;
	
	int PriceThis_Upgrade;
	int buyprice;
	
	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	
	public GameObject BTN_ONOFF;
	public UISprite ONOFF_SPRITE;
	
	public UISprite Sprite_Alpha_1;
	public UISprite Sprite_Alpha_Buy;
	
	bool Start_Bool = false;
	int lv_;
	int tp_ = 0;
	int plus_ = 0;
	void Start()
	{
		Start_Bool = true;
		CheckData();
	}
	
	void OnEnable()
	{
		if (Start_Bool == true)
			CheckData();
	}
		
	void CheckData()
	{
		SendUnderBtnNum();
		
		// lv_ is kept as a field and passed to GetItemData_With_Lv, so the damage and attack speed
		// shown belong to the saved level.
		lv_ = Singleton<DataManager>.Instance.gameData.Item_Lv[NUMTHIS];
		buyprice = DataBaseScript.instance.GetItemPrice(NUMTHIS)[0];
		
		PriceThis_Upgrade = DataBaseScript.instance.GetItemPrice(NUMTHIS)[1];

		Label_Lv.text = "LV." + lv_;
		Label_Name.text = "" + DataBaseScript.instance.GetItemStringData(NUMTHIS)[0];
		Label_Dam.text = "" + DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS,lv_)[0];
		Label_AtSpeed.text = "" + DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS,lv_)[1];
		
		plus_ = Singleton<DataManager>.Instance.gameData.Item_plus[NUMTHIS];
		tp_ = DataTableManager.Instance.refItem[NUMTHIS].ITEM_TP;
		
		if (plus_ != 0)
			Label_Plus.text = "+"+plus_;
		else Label_Plus.text = "";
		
		Label_Tp.text = "TP : "+tp_;
		
		Label_Dam.color = Color.white;//보유 데미지
		Label_AtSpeed.color = Color.gray;//보유 공속(보유할때만 보여줌)

		if (Singleton<DataManager>.Instance.gameData.Item_Have[NUMTHIS] == true)
		{
			BTN_BUY.SetActive(false);
			BTN_LOCK.SetActive(false);
			
			// Below the cap the damage text becomes current then next level, e.g. "12 ->
			// [99ff00]15", where the bracketed hex is an NGUI colour tag tinting the rest of the
			// text.
			if (lv_ < DataBaseScript.instance.Get_Turret_Sp_MaxLv() )//업그레이드 필요
			{
				Label_Dam.text = "" + DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS,lv_)[0] + " -> [99ff00]" 
			+ DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS,lv_+1)[0];
				BTN_UPGRADE.SetActive(true);
			}
			else
			{
				// At the cap the plain damage text set earlier stays, turns green, and no Upgrade
				// button shows.
				Label_Dam.color = Color.green;
				BTN_UPGRADE.SetActive(false);
			}
			
			
			BTN_ONOFF.SetActive(true);
			if (Singleton<DataManager>.Instance.gameData.Item_onoff[NUMTHIS] == true)
				ONOFF_SPRITE.spriteName = "Btn_On";
			else ONOFF_SPRITE.spriteName = "Btn_Off";
		}
			
		else 
		{//미보유
			Label_Dam.color = Color.gray;
			BTN_UPGRADE.SetActive(false);
			bool active_ = false;

			// Unowned rows show Buy when CheckItemActive allows it, otherwise Lock with the lock
			// text.
			active_ = DataBaseScript.instance.CheckItemActive(NUMTHIS);
			
			if (active_ == true)
			{
				BTN_BUY.SetActive(true);
				BTN_LOCK.SetActive(false);
			}			
			else
			{
				BTN_BUY.SetActive(false);
				BTN_LOCK.SetActive(true);
			}
			
			BTN_ONOFF.SetActive(false);
		}
		
		Label_BuyPrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(buyprice);
		Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(PriceThis_Upgrade);
		Label_LockText.text = "" + DataBaseScript.instance.GetItemStringData(NUMTHIS)[1];
		
		//INFO BUY UPGRADE
		if (GameScript_Main.instance.sliver >= PriceThis_Upgrade)
			Sprite_Alpha_1.alpha = 1f;
		else
			Sprite_Alpha_1.alpha = 0.5f;
		
		// Unlike the ship rows, the buy cost here is checked against planet, and short funds dim
		// the sprites to 0.5 rather than 0.3.
		if (GameScript_Main.instance.planet >= buyprice)
			Sprite_Alpha_Buy.alpha = 1f;
		else
			Sprite_Alpha_Buy.alpha = 0.5f;
		
	}
	
	void SendUnderBtnNum()
	{
		// Targets are activated first because Unity skips messages to inactive objects;
		// RequireReceiver logs an error if none handles SetNumThisNum.
		BTN_BUY.SetActive(true);
		BTN_UPGRADE.SetActive(true);
		BTN_ONOFF.SetActive(true);
		BTN_INFOR.SetActive(true);
		
		BTN_BUY.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
		BTN_UPGRADE.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
		BTN_ONOFF.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
		BTN_INFOR.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
	}
}
