using UnityEngine;

public class GameScript_UI_Lobby : MonoBehaviour {

	public static GameScript_UI_Lobby instance;

	public UILabel Label_Lv;
	public UILabel Label_Exp;
	public UISlider Slider_Exp;

	// Red dots on the bottom tabs.
	public GameObject RED_ICON_TURRET;
	public GameObject RED_ICON_FSHIP;
	public GameObject RED_ICON_MSHIP;

	public GameObject BANNER_TOP;

	void Awake () {instance=this;}

	void Start ()
	{
		SetUI_BANNER_TOP();
	}

	public void SetUI_Lv()
	{
		int lv_=GameScript_Main.instance.LV;
		float exp_=(float)(GameScript_Main.instance.EXP/LV_Manager.instance.Need_Exp(lv_));
		Label_Lv.text="LV."+lv_;
		Label_Exp.text=DataBaseScript.instance.View_Persent_Exp_String(exp_)+"%";
		Slider_Exp.value=exp_;
	}

	// A red dot shows when an owned item of that tab can be upgraded now.
	public void Check_Red_Icon()
	{
		GameData data_=Singleton<DataManager>.Instance.gameData;
		DataBaseScript db_=DataBaseScript.instance;
		double sliver_=GameScript_Main.instance.sliver;
		bool turret_=false, fship_=false, mship_=false;
		for(int i=1;i<=db_.TURRET_MAX_NUM;i++)
			turret_|=data_.turrethave[i] && db_.GetTurretPrice(i)[1]<=sliver_;
		for(int i=1;i<=db_.FSHIP_MAX_NUM;i++)
			fship_|=data_.fshiphave[i] && db_.GetFshipPrice(i)[1]<=sliver_;
		for(int i=1;i<=db_.MSHIP_MAX_NUM;i++)
			mship_|=data_.shiphave[i] && data_.material_etc[i]>=db_.GetMshipPrice(i)[1];
		RED_ICON_TURRET.SetActive(turret_);
		RED_ICON_FSHIP.SetActive(fship_);
		RED_ICON_MSHIP.SetActive(mship_);
	}

	// The top banner space is kept only while ads are on.
	public void SetUI_BANNER_TOP()
	{
		BANNER_TOP.SetActive(Singleton<DataManager>.Instance.gameData.INAPP[4]==0 && !Main_Vip.instance.Vip);
	}
}
