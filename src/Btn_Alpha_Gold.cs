/*
 * Keeps a button sprite at full opacity when the player holds enough of one chosen resource and
 * dims it otherwise. SetUI reads the current amount for the resource picked by TSA, then CheckBtn
 * compares it with Value_Need and sets the alpha. The check runs on first Start, on each later
 * enable, and about once a second from Update.
 */
using UnityEngine;

public class Btn_Alpha_Gold : MonoBehaviour {

	public Type_State_ALPHA TSA;
	
	bool StartBool=false;
	public UISprite Sprite_Btn;
	
	
	float Stream_Time=0f;
	float Time_Repeat=1f;
	public double Value_Need=0;
	
	double Value_Now;
	

	void Start () 
	{
		// OnEnable runs before Start on the first activation, so StartBool keeps the first refresh
		// in Start and lets later enables do it.
		if(!StartBool)
		{
			SetUI();
			StartBool=true;
		}
	}
	
	void OnEnable()
	{
		if(StartBool)
		{
			SetUI();
		}
	}

	
	void SetUI()
	{
		switch(TSA)
        {
            case Type_State_ALPHA.SILVER: Value_Now = GameScript_Main.instance.Now_Silver(); break;
            case Type_State_ALPHA.GOLD: Value_Now = GameScript_Main.instance.Now_Gold(); break;
            case Type_State_ALPHA.REDGEM: Value_Now = GameScript_Main.instance.Now_Redgem(); break;
            case Type_State_ALPHA.BLUEGEM: Value_Now = GameScript_Main.instance.Now_Bluegem(); break;
            case Type_State_ALPHA.PLANET: Value_Now = GameScript_Main.instance.Now_Planet(); break;
            case Type_State_ALPHA.SHIP_SOUL: Value_Now = Singleton<DataManager>.Instance.gameData.material_etc[0]; break;
        }
		CheckBtn();
	}
	
	void Update () 
	{
		// The timer must pass Time_Repeat before a refresh, so refreshes come a little over a
		// second apart.
		if(Time_Repeat<Stream_Time)
		{
			SetUI();Stream_Time=0f;
		}
		else{Stream_Time+=Time.deltaTime;}
	}
	
	void CheckBtn()
	{
		// Example: Value_Need 100 and Value_Now 80 gives alpha 0.35; at 100 or more it is 1.
		if(Value_Need<=Value_Now)
		{Sprite_Btn.alpha=255f/255f;}
		else
		{Sprite_Btn.alpha=0.35f;}
	}
	
	public enum Type_State_ALPHA
	{
		GOLD,BLUEGEM,REDGEM,PLANET,SHIP_SOUL,SILVER
	}
}
