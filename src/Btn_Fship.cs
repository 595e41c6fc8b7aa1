/*
 * Fills one shop row for the entry at index NUMTHIS. It reads level, owned, on/off and plus values
 * from the saved game data, prices and texts from DataBaseScript, and item points from
 * DataTableManager, then sets the labels and chooses which buttons show. CheckData runs once from
 * Start and again on every later enable, so the row is rebuilt whenever it reappears.
 * SendUnderBtnNum runs first and hands NUMTHIS to the child buttons; CheckData then hides those
 * that do not apply.
 */
using UnityEngine;

public class Btn_Fship : MonoBehaviour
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
	public UISprite Sprite_Alpha_buy;
	
	bool Start_Bool = false;
	
	int tp_ = 0;
	int plus_ = 0;
	void Start()
	{
		// Set before CheckData so OnEnable, which Unity calls before Start on the first enable,
		// only rebuilds the row from the second enable on.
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
		
		int lv_ = Singleton<DataManager>.Instance.gameData.fshiplv[NUMTHIS];
		// GetFshipPrice returns at least two values: index 0 is the buy price and index 1 the
		// upgrade price.
		buyprice = DataBaseScript.instance.GetFshipPrice(NUMTHIS)[0];
		
		PriceThis_Upgrade = DataBaseScript.instance.GetFshipPrice(NUMTHIS)[1];
		
		if (Singleton<DataManager>.Instance.gameData.fshiphave[NUMTHIS] == true)
		{
			BTN_BUY.SetActive(false);
			BTN_UPGRADE.SetActive(true);
			BTN_LOCK.SetActive(false);
			BTN_ONOFF.SetActive(true);
			if (Singleton<DataManager>.Instance.gameData.fship_onoff[NUMTHIS] == true)
				ONOFF_SPRITE.spriteName = "Btn_On";
			else ONOFF_SPRITE.spriteName = "Btn_Off";
		}
			
		else 
		{
			BTN_ONOFF.SetActive(false);
			BTN_UPGRADE.SetActive(false);
			bool active_ = false;

			// For a row not yet owned, CheckFshipActive decides between the Buy button and the
			// Lock button with its lock text.
			active_ = DataBaseScript.instance.CheckFshipActive(NUMTHIS);
			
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
		}
		
		
		Label_Lv.text = "LV." + lv_;
		Label_Name.text = "" + DataBaseScript.instance.GetFshipStringData(NUMTHIS)[0];
		Label_Dam.text = "" + DataBaseScript.instance.GetFshipData(NUMTHIS)[0];
		Label_AtSpeed.text = "" + DataBaseScript.instance.GetFshipData(NUMTHIS)[1];
		Label_BuyPrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(buyprice);
		Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(PriceThis_Upgrade);
		Label_LockText.text = "" + DataBaseScript.instance.GetFshipStringData(NUMTHIS)[1];
		
		plus_ = Singleton<DataManager>.Instance.gameData.fship_plus[NUMTHIS];
		tp_ = DataTableManager.Instance.refFship[NUMTHIS].ITEM_TP;
		
		// A zero plus value leaves the label empty, while 3 shows "+3".
		if (plus_ != 0)
			Label_Plus.text = "+"+plus_;
		else Label_Plus.text = "";
		
		Label_Tp.text = "LP : "+tp_;
		
		//INFO BUY UPGRADE
		if (GameScript_Main.instance.sliver >= PriceThis_Upgrade)
			Sprite_Alpha_1.alpha = 1.0f;
		else
			Sprite_Alpha_1.alpha = 0.3f;
		
		// The buy cost is checked against redgem and the upgrade cost against sliver; with redgem
		// 40 and buyprice 50 the buy sprite drops to 0.3 alpha.
		if (GameScript_Main.instance.redgem >= buyprice)
			Sprite_Alpha_buy.alpha = 1.0f;
		else
			Sprite_Alpha_buy.alpha = 0.3f;
	}
	
	void SendUnderBtnNum()
	{
		// Each target is activated before SendMessage because Unity does not deliver messages to
		// inactive objects; RequireReceiver logs an error if no component there has SetNumThisNum.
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
