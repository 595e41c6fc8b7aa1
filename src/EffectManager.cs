/*
 * Plays the lobby's sound effects and shows two timed text panels. Each message call sets the
 * label's text and colour, shows its panel and stores when it is due to hide. Update hides each
 * panel once Time.time reaches that moment, so a newer message restarts the full MsgTime. Sounds
 * are skipped while the effectoff preference is 1.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {

	public static EffectManager instance;

	public AudioSource[] SFX_Normal;
	public AudioSource[] SFX_Click;
	public AudioSource[] SFX_Success;

	public GameObject UI_SYSTEM_MSG;
	public UILabel Label_System_Msg;
	public GameObject UI_GLOW_MSG;
	public UILabel Label_Glow_Msg;
	public float MsgTime = 2.5f;
	// Label colour by message type: 1 info, 2 error, 3 warning, 4 level up, 5 silver / gold.
	public Color[] MsgColor = { Color.white, Color.cyan, Color.red, new Color(1f, 0.5f, 0f), Color.green, Color.yellow };

	public GameObject UIEF_GET_MSHIP_1;
	public GameObject UIEF_CRAFT_MSHIP;
	public GameObject SMG_TP_NEED;
	public GameObject SMG_LP_NEED;

	/// <summary>
	/// Time.time at which each panel hides; Show returns the value stored here.
	/// </summary>
	float hideMsgAt, hideGlowAt;

	void Awake () {instance=this;}

	void Update ()
	{
		if(UI_SYSTEM_MSG.activeSelf && Time.time>=hideMsgAt) UI_SYSTEM_MSG.SetActive(false);
		if(UI_GLOW_MSG.activeSelf && Time.time>=hideGlowAt) UI_GLOW_MSG.SetActive(false);
	}

	public void AudioPlay(int numb_) {Play(SFX_Normal,numb_);}
	public void AudioPlay_Click(int numb_) {Play(SFX_Click,numb_);}
	public void AudioPlay_Success(int numb_) {Play(SFX_Success,numb_);}

	void Play(AudioSource[] sfx_, int numb_)
	{
		// numb_ must be a valid index of the chosen array.
		if(PlayerPrefs.GetInt("effectoff")!=1) sfx_[numb_].Play();
	}

	public void SystemMessage(string text_, int type_)
	{
		hideMsgAt=Show(UI_SYSTEM_MSG,Label_System_Msg,text_,type_);
	}

	public void SystemMessage_Glow(string text_, int type_)
	{
		hideGlowAt=Show(UI_GLOW_MSG,Label_Glow_Msg,text_,type_);
	}

	float Show(GameObject panel_, UILabel label_, string text_, int type_)
	{
		label_.text=text_;
		// type_ indexes MsgColor directly, so only 0 to 5 are valid and 0 gives white.
		label_.color=MsgColor[type_];
		panel_.SetActive(true);
		return Time.time+MsgTime;
	}

	public void SystemMessage_Gem_Get(int numb_) {SystemMessage("GET "+numb_+" BLUE GEM",1);}
	public void SystemMessage_Ruby_Get(int numb_) {SystemMessage("GET "+numb_+" RED GEM",1);}
	public void SystemMessage_Earth_Get(int numb_) {SystemMessage("GET "+numb_+" PLANET",1);}

	// Called with the level before the level up.
	public void SystemMessage_Lv_Up(int lv_)
	{
		// Example: lv_ 4 shows "LEVEL UP! LV.5" followed by the level-5 unlock strings joined by
		// spaces; when that list is empty, Trim drops the trailing space.
		string unlock_=string.Join(" ",DataBaseScript.instance.Get_Unlock_String_By_Level(lv_+1));
		SystemMessage(("LEVEL UP! LV."+(lv_+1)+" "+unlock_).Trim(),4);
		// The lobby's unlock buttons for the new level are opened in the same call.
		Lobby_Btn_UnlockManager.instance.Open_New_Lv(lv_+1);
	}

	public void SystemMessage_Buy_Inapp_Package(int pack_)
	{
		// Only packages 4, 5, 8 and 9 show a message; any other number shows nothing.
		switch(pack_)
		{
		case 4:
			SystemMessage("NO ADS PACKAGE : ADS REMOVED",1);
			break;
		case 5:
			SystemMessage("GET 100 BLUE GEM + "+ShipText(20)+" +5",1);
			break;
		case 8:
			SystemMessage("GET 3000 BLUE GEM + "+ShipText(39)+" +20",1);
			break;
		case 9:
			SystemMessage("GET 3000 BLUE GEM + 500 PLANET",1);
			break;
		}
	}

	public static string ShipText(int id_)
	{
		// Example: id 20 gives "No.20 " followed by the first string GetMshipStringData returns
		// for that ship.
		return "No."+id_+" "+DataBaseScript.instance.GetMshipStringData(id_)[0];
	}
}
