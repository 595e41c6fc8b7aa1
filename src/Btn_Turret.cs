/*
 * Fills one turret's shop row from saved game data and the turret tables, and decides which of its
 * buy, lock, upgrade and on/off buttons show. Start and each later OnEnable call CheckData.
 * CheckData first passes NUMTHIS to the four child buttons through SendUnderBtnNum, then reads
 * that index's level, prices, name, damage and attack speed. Owned turrets show upgrade and
 * on/off, and unowned ones show buy or lock. Two sprites dim to 0.3 alpha when the player's sliver
 * or redgem is below the matching price.
 */
using UnityEngine;

public class Btn_Turret : MonoBehaviour
{

	/// <summary>
	/// Index of this turret; every lookup in saved data and tables uses it, so it has to be valid
	/// in each of them.
	/// </summary>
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
	
	
	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	public GameObject BTN_ONOFF;
	
	public UISprite ONOFF_SPRITE;
	
	private int lv_;
	
	public UISprite Sprite_Alpha_1;
	public UISprite Sprite_Alpha_Buy;
	
	private int PriceThis_Upgrade;
	private int buyprice;
	
	/// <summary>
	/// Unity runs OnEnable before Start on the first enable, so this flag stops that first OnEnable
	/// from calling CheckData before Start; later re-enables refresh the row.
	/// </summary>
	bool Start_Bool = false;
	
	private int tp_;
	private int plus_; 	
	
	void Start()
	{
		Start_Bool = true;
		CheckData();
	}
	 void OnEnable()
    {
		if(Start_Bool)
		{
        	CheckData();
		}
    }
	private void CheckData()
	{
		// Runs first because it switches all four child buttons on; the branches below then hide
		// the ones that do not apply.
		SendUnderBtnNum();
		
		lv_ = DataManager.Instance.gameData.turretlv[NUMTHIS];
		
		buyprice = DataBaseScript.instance.GetTurretPrice(NUMTHIS)[0];
		PriceThis_Upgrade = DataBaseScript.instance.GetTurretPrice(NUMTHIS)[1];
		Label_Lv.text = "LV."+lv_;
		Label_Name.text =  string.Empty +  DataBaseScript.instance.GetTurretStringData(NUMTHIS)[0];
		Label_Dam.text = string.Empty +  DataBaseScript.instance.Get_String_Number_Gold
			(DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS,lv_)[0]);
		
		Label_AtSpeed.text = string.Empty +  DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS,lv_)[1];
		
		plus_ = DataManager.Instance.gameData.turret_plus[NUMTHIS];
		tp_ = DataTableManager.Instance.refTurret[NUMTHIS].ITEM_TP;
		
		if(plus_ != 0)
		{
			Label_Plus.text = "+" + plus_; 
		}
		else
		{
			Label_Plus.text = string.Empty;
		}
		
		Label_Tp.text ="TP : " + tp_;
		
		
		Label_Dam.color = Color.white;
		Label_AtSpeed.color = Color.gray;
		
		if(DataManager.Instance.gameData.turrethave[NUMTHIS] == true)
		{
			BTN_BUY.SetActive(false);
			BTN_LOCK.SetActive(false);
			
			if(lv_< DataBaseScript.instance.Get_Turret_MaxLv())
			{
				// Below max level the damage text reads current -> next, with NGUI's [99ff00]
				// colour tag tinting the next-level value; at max level it keeps the single value
				// set above and turns green.
				Label_Dam.text = string.Empty +  DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS,lv_)[0])
						+ " -> [99ff00]" + DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS,lv_+1)[0]);
				BTN_UPGRADE.SetActive(true);
			}
			else
			{
				Label_Dam.color = Color.green;
				BTN_UPGRADE.SetActive(false);
			}
			
			BTN_ONOFF.SetActive(true);
			
			if(DataManager.Instance.gameData.turret_onoff[NUMTHIS] ==true)
			{
				ONOFF_SPRITE.spriteName = "Btn_On";
			}
			else
			{
				ONOFF_SPRITE.spriteName = "Btn_Off";
			}
			
		}
		else
		{
			Label_Dam.color = Color.gray;
			BTN_UPGRADE.SetActive(false);
			
			bool SHow_BuyPrice = false;
			
			SHow_BuyPrice = DataBaseScript.instance.CheckTurretActive(NUMTHIS);
			
			if(SHow_BuyPrice == true)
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
		
		
		Label_BuyPrice.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(buyprice);
		Label_UpgradePrice.text =  string.Empty + DataBaseScript.instance.Get_String_Number_Gold(PriceThis_Upgrade);
		
		Label_LockText.text =  string.Empty + DataBaseScript.instance.GetTurretStringData(NUMTHIS)[1];
		
		// Dims the upgrade sprite when sliver is short: with 500 sliver and an upgrade price of
		// 800 the alpha becomes 0.3; this runs for owned and unowned turrets alike.
		if(GameScript_Main.instance.sliver >= PriceThis_Upgrade)
		{
			Sprite_Alpha_1.alpha = 1.0f; 
		}
		else
		{
			Sprite_Alpha_1.alpha = 0.3f; 
		}
		
		if(GameScript_Main.instance.redgem >= buyprice)
		{
			Sprite_Alpha_Buy.alpha = 1.0f; 
		}
		else
		{
			Sprite_Alpha_Buy.alpha = 0.3f; 
		}
	}
	
	private void SendUnderBtnNum()
	{
		BTN_BUY.SetActive(true);
		BTN_UPGRADE.SetActive(true);
		BTN_ONOFF.SetActive(true);
		BTN_INFOR.SetActive(true);
		
		BTN_BUY.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.DontRequireReceiver);
		BTN_UPGRADE.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.DontRequireReceiver);
		BTN_ONOFF.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.DontRequireReceiver);
		BTN_INFOR.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.DontRequireReceiver);
	}
}
