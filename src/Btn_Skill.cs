/*
 * Shows one skill's level, name, description, percentage value and upgrade price. Whether the
 * skill is learned is read from Skill_Bool at Skill_Index, while level, texts and prices use
 * NUMTHIS. Unlearned skills show gray text and Lock; learned ones show Upgrade or the max-level
 * marker.
 */
using UnityEngine;

public class Btn_Skill : MonoBehaviour
{	
	public int NUMTHIS;
	public int Skill_Index;
	public UISprite Sprite_Item;
	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Infor;
	public UILabel Label_Value;
	public UILabel Label_UpgradePrice;
	
	public GameObject BTN_UPGRADE;
		
	public GameObject BTN_LOCK;
	public GameObject BTN_MAXLV;
	

	public UISprite Sprite_Alpha;
	
	int now_have;
	int need_price;
	
	bool Start_Bool = false;
	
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
		
		
		int lv_ = Singleton<DataManager>.Instance.gameData.SkillLv[NUMTHIS];
		string name_ = ""+DataBaseScript.instance.GetSkillStringData(NUMTHIS)[0];
		int price_ = DataBaseScript.instance.GetSkillPrice(NUMTHIS)[0];
		string infor_ = DataBaseScript.instance.GetSkillStringData(NUMTHIS)[1];
		
		Label_Lv.text = "LV."+lv_;
		Label_Name.text = name_;
		Label_Infor.text = ""+infor_;
		Label_UpgradePrice.text = ""+DataBaseScript.instance.Get_String_Number_Gold(price_);
		
		// gold is cast to int and compared with index 0 of GetSkillPrice, the same price shown in
		// Label_UpgradePrice; the dimming runs even when the skill is locked.
		now_have = (int)GameScript_Main.instance.gold;
		need_price = DataBaseScript.instance.GetSkillPrice(NUMTHIS)[0];
		
		if (Singleton<DataManager>.Instance.gameData.Skill_Bool[Skill_Index] == true)
		{
			Label_Infor.color = Color.white;
			Label_Value.color = Color.white;
			BTN_LOCK.SetActive(false);
			// Below SKILL_UPGRADE_MAX_LV the value reads current then next level, e.g. "10% ->
			// [99ff00]12%"; at the cap only the current value shows, tinted by the NGUI colour
			// tag.
			if (lv_ < DataBaseScript.instance.SKILL_UPGRADE_MAX_LV)
			{
				BTN_UPGRADE.SetActive(true);
				BTN_MAXLV.SetActive(false);
				Label_Value.text = DataBaseScript.instance.GetSkillPrice_By_Lv(NUMTHIS,lv_)[1] + "% -> [99ff00]" +DataBaseScript.instance.GetSkillPrice_By_Lv(NUMTHIS,lv_+1)[1]+"%";
			}
			else
			{
				BTN_UPGRADE.SetActive(false);
				BTN_MAXLV.SetActive(true);
				Label_Value.text = "[99ff00]"+DataBaseScript.instance.GetSkillPrice_By_Lv(NUMTHIS,lv_)[1]+"%";
			}
		}
		else
		{
			Label_Value.text =DataBaseScript.instance.GetSkillPrice_By_Lv(NUMTHIS,lv_)[1] + "%";
			Label_Infor.color = Color.gray;
			Label_Value.color = Color.gray;
			BTN_LOCK.SetActive(true);
			BTN_UPGRADE.SetActive(false);
			BTN_MAXLV.SetActive(false);
		}

		
		if (now_have >= need_price)
			Sprite_Alpha.alpha = 1.0f;
		else
			Sprite_Alpha.alpha = 0.3f;
	}
	
	void SendUnderBtnNum()
	{
		BTN_UPGRADE.SetActive(true);
		
		// The button is activated first so the message reaches it even if CheckData hid it on the
		// previous refresh.
		BTN_UPGRADE.SendMessage("SetNumThisNum",NUMTHIS,SendMessageOptions.RequireReceiver);
	}
}
