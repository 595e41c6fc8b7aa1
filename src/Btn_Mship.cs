/*
 * Fills one row for the entry NUMTHIS with its level, name, percentage bonuses, TP and LP values
 * and buy or upgrade cost. It then shows Buy, Lock, Upgrade, max-level, Select or Selected buttons
 * to match the row's state. Costs are paid from the material count material_etc[NUMTHIS] rather
 * than a currency, and each price label shows that held count in brackets. CheckData runs from
 * Start and every later enable, after SendUnderBtnNum has handed NUMTHIS to the Buy, Upgrade and
 * Select buttons.
 */
using UnityEngine;

public class Btn_Mship : MonoBehaviour
{	
	public int NUMTHIS;
	public UISprite Sprite_Item;
	public UISprite Sprite_Item_need_mat;
	public UISprite Sprite_Item_need_mat2;
	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Dam;
	public UILabel Label_AtSpeed;
	public UILabel Label_Tp;
	public UILabel Label_Lp;
	public UILabel Label_BuyPrice;
	public UILabel Label_UpgradePrice;
	public UILabel Label_LockText;
	
	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	
	public GameObject BTN_SELECTED;
	public GameObject BTN_SELECT;
	public GameObject BTN_MAXLV;
	
	public UISprite Sprite_Alpha_upgrade;
	public UISprite Sprite_Alpha_buy;
	
	bool Start_Bool = false;
	int buyprice;
	int upgradeprice;
	int lv_;
	bool unlocked_;
	int now_mat_numb_;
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
		
		lv_ = Singleton<DataManager>.Instance.gameData.shiplv[NUMTHIS];
		buyprice = DataBaseScript.instance.GetMshipPrice(NUMTHIS)[0];
		upgradeprice = DataBaseScript.instance.GetMshipPrice(NUMTHIS)[1];
		
		unlocked_ = DataBaseScript.instance.CheckMshipActive(NUMTHIS);
		// The held material is read at the row's own index, so each row checks its own stock
		// against buyprice and upgradeprice.
		now_mat_numb_ = Singleton<DataManager>.Instance.gameData.material_etc[NUMTHIS];
		
		Label_Lv.text = "LV." + lv_;
		Label_Name.text = "No." + NUMTHIS + " " + DataBaseScript.instance.GetMshipStringData(NUMTHIS)[0];
		Label_LockText.text = "" + DataBaseScript.instance.GetMshipStringData(NUMTHIS)[1];
		
		Label_Dam.text = "+" + DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS,lv_)[0] + "%";
		// The attack speed value is cast to int, so 12.7 shows as "+12%"; damage is shown as
		// returned.
		Label_AtSpeed.text = "+" + (int)DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS,lv_)[1] + "%";
		
		// Price then held count, e.g. "30 (12)", with both formatted through
		// Get_String_Number_Gold.
		Label_BuyPrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(buyprice)+" ("+DataBaseScript.instance.Get_String_Number_Gold(now_mat_numb_)+")";
		Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(upgradeprice)+" ("+DataBaseScript.instance.Get_String_Number_Gold(now_mat_numb_)+")";
		Label_Tp.text = "" + DataTableManager.Instance.refMship[NUMTHIS].ITEM_TP;
		Label_Lp.text = "" + DataTableManager.Instance.refMship[NUMTHIS].ITEM_LP;
		
		
		Label_Dam.color = Color.white;//보유 데미지
		Label_AtSpeed.color = Color.gray;//보유 공속(보유할때만 보여줌)

		// All three sprites use the same name built from the index, e.g. NUMTHIS 3 gives "ms_3".
		Sprite_Item.spriteName = "ms_" + NUMTHIS;
		Sprite_Item_need_mat.spriteName = "ms_" + NUMTHIS;
		Sprite_Item_need_mat2.spriteName = "ms_" + NUMTHIS;
		
		if (Singleton<DataManager>.Instance.gameData.shiphave[NUMTHIS] == true)
		{//////보유
			BTN_BUY.SetActive(false);
			BTN_LOCK.SetActive(false);
			
			// Only the row whose index equals NowMShip shows Selected; other owned rows offer
			// Select.
			if (NUMTHIS == Singleton<DataManager>.Instance.gameData.NowMShip)
			{
				BTN_SELECT.SetActive(false);
				BTN_SELECTED.SetActive(true);
			}
			else
			{
				BTN_SELECT.SetActive(true);
				BTN_SELECTED.SetActive(false);
			}
				
			
			if (lv_ < DataBaseScript.instance.Get_Mship_MaxLv())//업그레이드 필요
			{
				Label_Dam.text = "+" + DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS,lv_)[0] + "% -> [99ff00]"
			+"+"+DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS,lv_+1)[0]+"%";
				BTN_UPGRADE.SetActive(true);
				BTN_MAXLV.SetActive(false);
			}
			else
			{
				Label_Dam.color = Color.green;
				BTN_UPGRADE.SetActive(false);
				BTN_MAXLV.SetActive(true);
			}
		}
			
		else 
		{//미보유
			// An unowned row shows no level text and neither select button.
			Label_Lv.text = string.Empty;
			Label_Dam.color = Color.gray;
			BTN_SELECT.SetActive(false);
			BTN_SELECTED.SetActive(false);
			BTN_UPGRADE.SetActive(false);

			if (unlocked_ == true)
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
		
		//INFO BUY UPGRADE
		if (now_mat_numb_ >= upgradeprice)
		{
			Sprite_Alpha_upgrade.alpha = 1f;
			Label_UpgradePrice.color = Color.green;
		}
		else
		{
			Sprite_Alpha_upgrade.alpha = 0.3f;
			Label_UpgradePrice.color = Color.red;
		}
		
		// Both price checks compare held material with the cost whether or not the row is owned:
		// with 12 held and upgradeprice 30, the upgrade label turns red and its sprite drops to
		// 0.3.
		if (now_mat_numb_ >= buyprice)
		{
			Sprite_Alpha_buy.alpha = 1f;
			Label_BuyPrice.color = Color.green;
		}			
		else
		{
			Sprite_Alpha_buy.alpha = 0.3f;
			Label_BuyPrice.color = Color.red;
		}
	}
	
	void SendUnderBtnNum()
	{
		// Only three buttons get the index here; BTN_MAXLV, BTN_SELECTED and BTN_LOCK receive
		// none. Targets are activated first because Unity does not deliver messages to inactive
		// objects.
		BTN_BUY.SetActive(true);
		BTN_UPGRADE.SetActive(true);
		BTN_SELECT.SetActive(true);
		
		BTN_BUY.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);		
		BTN_UPGRADE.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
		BTN_SELECT.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
	}
}
