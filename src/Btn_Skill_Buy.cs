/*
 * Shows one learnable skill, chosen by Skill_Index, with its learn price and its cold time,
 * duration and attack-speed values. Once Skill_Bool at that index is true, the bought marker
 * replaces Buy. The learn price is compared with gold to dim the sprite.
 */
using UnityEngine;

public class Btn_Skill_Buy : MonoBehaviour
{	
	public int Skill_Index;
	public UISprite Sprite_Item;
	public UILabel Label_Name;
	public UILabel Label_Price;
	
	public GameObject BTN_BUY;
	public GameObject BTN_BUYED;
	
	public UILabel Label_Coldtime;
	public UILabel Label_Duration;
	public UILabel Label_Atspeed;
	
	bool Start_Bool = false;
	
	public UISprite Sprite_Alpha;
	
	
	int now_have;
	int need_price;
	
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
		
		string name_ = ""+DataBaseScript.instance.Get_Skill_Name(Skill_Index);
		int price_ = DataBaseScript.instance.Get_Price_Skill_Learn(Skill_Index);
		
		Label_Name.text = name_;
		// Index 4 adds language entry 227 in brackets after the name.
		if (Skill_Index == 4)
			Label_Name.text = name_ +"("+DataTableManager.Instance.GetLanguageData(227)+")";
		Label_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(price_);
		
		Label_Coldtime.text = "" + DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(Skill_Index);
		Label_Duration.text = "" + DataBaseScript.instance.Get_Data_Skill_Duration_Now(Skill_Index);
		
		// Index 3 formats its duration through Get_String_Number_Gold instead of printing the raw
		// value.
		if (Skill_Index == 3)
			Label_Duration.text = "" +DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Data_Skill_Duration_Now(Skill_Index)) + "";
		
		Label_Atspeed.text = "+" + DataBaseScript.instance.Get_Data_Skill_AttackSpeed_Now()+"%";
		
		// Index 4 reuses the three stat labels: cold time with " Sec", passive damage followed by
		// index 1 of GetSkillPrice(8) as a percentage, and size times 100, so 1.5 shows "150%".
		if (Skill_Index == 4)
		{
			Label_Coldtime.text = "" + DataBaseScript.instance.Get_Skill_Passive_Coldtime()+" Sec";
			Label_Duration.text = "" + DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Skill_Passive_Damage_Now())+" ("+DataBaseScript.instance.GetSkillPrice(8)[1]+"%)";
			Label_Atspeed.text = "" + (DataBaseScript.instance.Get_Skill_Passive_Size()*100)+"%";
			
		}
		
		
		//skill_bool
		if (Singleton<DataManager>.Instance.gameData.Skill_Bool[Skill_Index] == true)
		{
			BTN_BUY.SetActive(false);
			BTN_BUYED.SetActive(true);
			
		}
		else
		{
			BTN_BUY.SetActive(true);
			BTN_BUYED.SetActive(false);
		}
		
		//text Alpha설정
		now_have = (int)GameScript_Main.instance.gold;
		need_price = DataBaseScript.instance.Get_Price_Skill_Learn(Skill_Index);
		
		if (now_have >= need_price)
			Sprite_Alpha.alpha = 1.0f;
		else
			Sprite_Alpha.alpha = 0.3f;
	}
	
	void SendUnderBtnNum()
	{
		BTN_BUY.SetActive(true);
		
		// The message carries Skill_Index rather than a row number, so the Buy handler receives
		// the skill index.
		BTN_BUY.SendMessage("SetNumThisNum",Skill_Index,SendMessageOptions.RequireReceiver);
		
	}
}
