/*
 * Shows one upgrade row at NUMTHIS: its level, the effect text at the current level and, below the
 * cap, the next level in green, plus the upgrade price. The currency checked depends on
 * GetPlanetType, and the price sprite dims when the held amount falls short.
 */
using UnityEngine;

public class Btn_Planet : MonoBehaviour
{	
	public int NUMTHIS;
	[HideInInspector]
	public int Type_Buy = 0;
	
	public UILabel Label_Lv;
	public UILabel Label_Infor;
	public UILabel Label_UpgradePrice;
	
	public GameObject BTN_UPGRADE;

	public GameObject BTN_LOCK;
	
	int lv_;
	int upgradeprice;
	int now_have;
	
	bool Start_Bool = false;
	
	public UISprite Sprite_Alpha_upgrade;
	
	string f_s; string b_s;
	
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
		// text설정
		SendUnderBtnNum();
		
		lv_ = Singleton<DataManager>.Instance.gameData.UpgradeLv[NUMTHIS];
		upgradeprice = DataBaseScript.instance.GetPlanetPrice(NUMTHIS);
		
		Label_Infor.color = Color.white;
		
		// f_s and b_s wrap each value as prefix and suffix, so a value of 5 between "+" and "%"
		// reads "+5%".
		f_s = "" + DataBaseScript.instance.GetPlanet_String_Forward_Back(NUMTHIS)[0];
		b_s = "" + DataBaseScript.instance.GetPlanet_String_Forward_Back(NUMTHIS)[1];
		
		if (lv_ < DataBaseScript.instance.GetPlanet_Max_Lv(NUMTHIS))
		{
			Label_Infor.text = f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS,lv_)
			+b_s+" -> [99ff00]" + f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS,lv_+1)
			+b_s;
			BTN_UPGRADE.SetActive(true);
			BTN_LOCK.SetActive(false);
		}
		else
		{
			// At the cap the row shows only the current effect in green, with the Lock button in
			// place of Upgrade.
			Label_Infor.color = Color.green;
			Label_Infor.text = "" + f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS,lv_)
			+b_s;
			BTN_UPGRADE.SetActive(false);
			BTN_LOCK.SetActive(true);
		}
		Label_Lv.text = "LV."+lv_;
		
		Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(upgradeprice);
		
		//화폐종류에 맞춰 화폐보유량 체크
		Type_Buy = DataBaseScript.instance.GetPlanetType(NUMTHIS);
		
		// Type_Buy picks the held amount: 0 planet, 1 bluegem, 2 sliver, 3 gold, 4 redgem, with
		// sliver and gold cast to int. Any other value leaves now_have as it was after the
		// previous refresh.
		switch(Type_Buy)
		{
		case 0: now_have = GameScript_Main.instance.planet;break;
		case 1: now_have = GameScript_Main.instance.bluegem;break;
		case 2: now_have = (int)GameScript_Main.instance.sliver;break;
		case 3: now_have = (int)GameScript_Main.instance.gold;break;
		case 4: now_have = GameScript_Main.instance.redgem;break;
		}
		
		//text Alpha설정
		if (now_have >= upgradeprice)
			Sprite_Alpha_upgrade.alpha = 1.0f;
		else
			Sprite_Alpha_upgrade.alpha = 0.3f;
	}
	
	void SendUnderBtnNum()
	{
		BTN_UPGRADE.SetActive(true);
		BTN_UPGRADE.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
	}
}
