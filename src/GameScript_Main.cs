/*
 * Runs the main game scene: it keeps working copies of currencies, level and tickets, buys and
 * upgrades turrets, ships, items, skills and research, and drives the skill cooldowns and timed
 * bonuses. Start copies values out of DataManager's gameData, and SaveAllData_InDataManager writes
 * them back and persists them; each purchase handler checks a balance, deducts it, changes
 * gameData, saves, and then re-runs DataSettingTurretShip and DataSettingSkill so the scene
 * matches the new data. State_OC picks the top-level panel and the State_* indices pick the tab
 * within each page, and SetUI redraws from them. Update refreshes the currency labels, skill bars
 * and bonus timers every frame and maps Escape to panel changes.
 */
using System.Collections;
using Prime31;
using UnityEngine;

public class GameScript_Main : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; other scripts reach this object through it.
	/// </summary>
	public static GameScript_Main instance;

	public Animator Cam_2D;

	public GameObject PlayerOb;

	public GameObject UI_OPEN;

	public GameObject UI_CLOSE;

	public GameObject UI_PAUSE;

	public GameObject UI_ALL;

	public GameObject UI_LOADING;

	public GameObject UI_SAVE;

	public GameObject UI_LOAD;

	public GameObject UI_TUTORIAL;

	public GameObject UI_REVIEW;

	public GameObject UI_REWARD;

	/// <summary>
	/// Indexed by turret number. DataSettingTurretShip starts at index 1 for TurretOb and ShipOb,
	/// so their element 0 is never switched on or off there.
	/// </summary>
	public GameObject[] TurretOb;

	public GameObject[] ShipOb;

	/// <summary>
	/// Exactly one element is left active by DataSettingTurretShip: the one at gameData.NowMShip.
	/// </summary>
	public GameObject[] MShipOb;

	public GameObject[] TurretUI;

	public GameObject[] ShipUI;

	public GameObject[] MShipUI;

	public Animation Ani_Sliver;

	public Animation Ani_Gold;

	public Animation Ani_RedGem;

	public Animation Ani_BlueGem;

	public Animation Ani_Earth;

	public UISprite[] Sprite_B_Tap;

	[HideInInspector]
	public int GameState;

	/// <summary>
	/// Top-level mode read by SetUI: 0 UI_OPEN, 1 UI_CLOSE, 2 UI_PAUSE, 3 UI_LOADING, 4 UI_SAVE, 5
	/// UI_LOAD, 9 UI_TUTORIAL, 12 UI_REVIEW, 13 UI_REWARD. Any other value leaves the panels as
	/// they were.
	/// </summary>
	[HideInInspector]
	public int State_OC;

	/// <summary>
	/// Selected bottom tab. It indexes UI_OPEN_INVEN and Sprite_B_Tap in SetUI, so it must be below
	/// both lengths.
	/// </summary>
	[HideInInspector]
	public int State_Open;

	/// <summary>
	/// This and the following State_* tab indices each select one page of the matching UI_T_Inven_*
	/// and Sprite_T_* arrays in SetUI; an out-of-range value makes SetUI throw.
	/// </summary>
	[HideInInspector]
	public int State_Turret;

	[HideInInspector]
	public int State_Shop;

	[HideInInspector]
	public int State_Opiton;

	[HideInInspector]
	public int State_Mship;

	[HideInInspector]
	public int State_Planet;

	[HideInInspector]
	public int State_Iship;

	[HideInInspector]
	public int State_Book;

	[HideInInspector]
	public int State_Reserch;

	/// <summary>
	/// Working copy of gameData.sliver. The currency fields here reach gameData only when
	/// SaveAllData_InDataManager runs.
	/// </summary>
	[HideInInspector]
	public double sliver;

	[HideInInspector]
	public double gold;

	[HideInInspector]
	public int redgem;

	[HideInInspector]
	public int bluegem;

	[HideInInspector]
	public int planet;

	/// <summary>
	/// LV and EXP are loaded from and saved to gameData.playerLevel and playerExp; GetExp moves EXP
	/// over into LV.
	/// </summary>
	public double EXP;

	public int LV;

	/// <summary>
	/// Ticket_1 to Ticket_4 mirror gameData's Normal, Raid, Defense and Event ticket counts;
	/// go_planet spends Ticket_1 and go_bossraid spends Ticket_2.
	/// </summary>
	public int Ticket_1;

	public int Ticket_2;

	public int Ticket_3;

	public int Ticket_4;

	public UILabel Label_Sliver;

	public UILabel Label_Gold;

	public UILabel Label_RedGem;

	public UILabel Label_BlueGem;

	public UILabel Label_Planet;

	public UILabel Label_Dps;

	public UILabel Label_Dps_fship;

	public UILabel Label_Tp;

	public UILabel Label_Lp;

	public UILabel Label_Dps_TOTAL;

	public UILabel Label_Tp_MAX;

	public UILabel Label_Lp_MAX;

	/// <summary>
	/// True only while the effect of skill 1 runs (set by SkillStream); Skill_Stream_Hit does not
	/// charge skill 1 while it is true. Skill_2 works the same way for SkillStream2.
	/// </summary>
	public bool Skill_1;

	public bool Skill_2;

	public UISprite Sprite_Skill1;

	public UISprite Sprite_Skill2;

	public UISprite Sprite_Skill3;

	public UISlider Bar_SK_1;

	public UISlider Bar_SK_2;

	public UISlider Bar_SK_3;

	public UILabel Label_Skill1;

	public UILabel Label_Skill2;

	public UILabel Label_Skill3;

	public GameObject EF_SKILLON_1;

	public GameObject EF_SKILLON_2;

	public GameObject EF_SKILLON_3;

	public UISlider Bar_SK_0;

	public UISprite Sprite_Skill0;

	public UILabel Label_Skill0;

	/// <summary>
	/// Set for the whole of SkillStream, including its 0.5 s lead-in before Skill_1 turns true, so
	/// skill1 cannot start a second coroutine in that gap.
	/// </summary>
	private bool Skill1_Bool;

	/// <summary>
	/// Passive cooldown in seconds. S0_CT_Stream climbs by frame time in SetUI_Skill and is pinned
	/// at S0_CT once it gets there.
	/// </summary>
	public float S0_CT;

	public float S0_CT_Stream;

	/// <summary>
	/// Makes sure ElectShot_Charged is sent only once per charge; skill0 clears it when the shot is
	/// used.
	/// </summary>
	public bool S0_Charged;

	public bool S0_Laser;

	/// <summary>
	/// Cooldown targets for skills 1 to 3. Their *_CT_Stream counters are charged by hits and
	/// items, not by time, and are stored in PlayerPrefs as ints between scenes.
	/// </summary>
	public float S1_CT;

	public float S2_CT;

	public float S3_CT;

	public float S1_CT_Stream;

	public float S2_CT_Stream;

	public float S3_CT_Stream;

	/// <summary>
	/// Active time in seconds for skills 1 and 2, passed to WaitForSeconds in their coroutines.
	/// </summary>
	public float S1_DR;

	public float S2_DR;

	public double S3_DAM;

	/// <summary>
	/// The attack-speed value from the table scaled by 0.01, so 150 becomes 1.5.
	/// </summary>
	public float S1_FIRERATE;

	/// <summary>
	/// Per-frame charge ratios (stream divided by cooldown) for the four skill bars; 0 to 1 while
	/// the stream is no larger than the cooldown.
	/// </summary>
	private float s0;

	private float s1;

	private float s2;

	private float s3;

	public GameObject Skill_1_EF;

	public GameObject EF_SD;

	public GameObject EF_MAG;

	public UILabel Label_Space;

	public UILabel Label_KillMonster;

	public UILabel Label_max_Space;

	public UISprite[] Sprite_T_Turret;

	public GameObject[] UI_T_Inven_Turret;

	public UISprite[] Sprite_T_Shop;

	public GameObject[] UI_T_Inven_Shop;

	public UISprite[] Sprite_T_Option;

	public GameObject[] UI_T_Inven_Option;

	public UISprite[] Sprite_T_MShip;

	public GameObject[] UI_T_Inven_MShip;

	public UISprite[] Sprite_T_Planet;

	public GameObject[] UI_T_Inven_Planet;

	public UISprite[] Sprite_T_Reserch;

	public GameObject[] UI_T_Inven_Reserch;

	public UISprite[] Sprite_T_Iship;

	public GameObject[] UI_T_Inven_Iship;

	public UISprite[] Sprite_T_Book;

	public GameObject[] UI_T_Inven_Book;

	public GameObject[] UI_OPEN_INVEN;

	public AudioSource SFX_BGM;

	public UISprite Sprite_O_Effect2d;

	public UISprite[] Sprite_O_Fps;

	public UISprite Sprite_O_HpBar;

	public UISprite Sprite_O_DamageText;

	public UISprite Sprite_O_GoldText;

	public UISprite Sprite_O_Banner_Type;

	public UILabel Label_O_Banner;

	public UISprite Sprite_O_Bgm;

	public UISprite Sprite_O_EffectSound;

	public UISprite[] Sprite_UI_Middle_3_1;

	public GameObject[] Ob_UI_Middle_3_1;

	[HideInInspector]
	public int State_Middle_3_1;

	public UISprite[] Sprite_UI_Middle_3_2;

	public GameObject[] Ob_UI_Middle_3_2;

	[HideInInspector]
	public int State_Middle_3_2;

	public UISprite[] Sprite_UI_Middle_5_1;

	public GameObject[] Ob_UI_Middle_5_1;

	[HideInInspector]
	public int State_Middle_5_1;

	public UISprite[] Sprite_UI_Middle_5_2;

	public GameObject[] Ob_UI_Middle_5_2;

	[HideInInspector]
	public int State_Middle_5_2;

	public GameObject BTN_PLANET_RETURN;

	public GameObject BTN_PLANET_RETURN_LOCK;

	public UILabel Label_ReturnGet;

	public UISprite[] Sprite_UI_Middle_8_1;

	public GameObject[] Ob_UI_Middle_8_1;

	[HideInInspector]
	public int State_Middle_8_1;

	public UILabel Label_PlanetBattle;

	public UILabel Label_BossRaid;

	private string string_PlanetBattle_timetext;

	private string string_BossRaid_timetext;

	public UILabel Label_PlanetBattle_inshop;

	public UILabel Label_BossRaid_inshop;

	public GameObject BTN_MAG_BUY;

	public GameObject BTN_MAG_EQUIPED;

	public UISprite Sprite_Mag_Onoff;

	public GameObject[] OB_ITEM_ETC;

	public GameObject UI_START_MOVETOMOVE;

	public GameObject[] UI_OB_SKILL;

	public bool UI_ACTIVE;

	/// <summary>
	/// Blue-gem cost of the magnet item in Buy_mag.
	/// </summary>
	private int Price_Mag = 500;

	/// <summary>
	/// Localized prefix fetched once in Awake and joined with the current stage number every frame.
	/// </summary>
	[HideInInspector]
	public string Space_String;

	[HideInInspector]
	public string SpaceMax_String;

	/// <summary>
	/// The four timed bonus slots share one index across Sprite_GI_ALPHA, Lasttime_GI, GI_ACTIVE,
	/// Label_GI_TIME, BTN_GI_BUY and BTN_GI_STREAM, so each array needs at least 4 entries.
	/// </summary>
	public UISprite[] Sprite_GI_ALPHA = new UISprite[4];

	public GameObject[] EF2D_ON;

	/// <summary>
	/// Seconds played since the last save; SaveAllData_InDataManager adds it to
	/// gameData.Infor_PlayTime and resets it, so each save adds only the new time.
	/// </summary>
	public float Infor_Stream_Time;

	public int Infor_KillMonster;

	/// <summary>
	/// Remaining seconds of each timed bonus; Check_GI counts them down while GI_ACTIVE is set.
	/// </summary>
	public float[] Lasttime_GI = new float[4];

	public bool[] GI_ACTIVE = new bool[4];

	public UILabel[] Label_GI_TIME = new UILabel[4];

	public GameObject[] BTN_GI_BUY = new GameObject[4];

	public GameObject[] BTN_GI_STREAM = new GameObject[4];

	/// <summary>
	/// Set when the first tutorial starts and cleared when Escape leaves the tutorial panel.
	/// </summary>
	[HideInInspector]
	public bool InTutorialing;

	/// <summary>
	/// Runs before Start, so the ships, turrets and skill values are set up before any data is
	/// loaded into the working copies.
	/// </summary>
	private void Awake()
	{
		// Also sets the static instance before any other script's Start could read it.
		DataBaseScript.instance.STATE_GAME = 1;
		instance = this;
		UI_ACTIVE = true;
		Space_String = DataTableManager.Instance.GetLanguageData(182);
		SpaceMax_String = DataTableManager.Instance.GetLanguageData(243);
		UI_START_MOVETOMOVE.SetActive(true);
		// The "bgm" preference is forced to 1 on every load of this scene, just before the music
		// manager reads it.
		PlayerPrefs.SetInt("bgm", 1);
		BGM_MANAGER.instance.SetBgm();
		Skill_1 = false;
		Skill_2 = false;
		// Uses gameData directly, so it doesn't need the working copies that Start loads later.
		DataSettingTurretShip();
		DataSettingSkill();
		SetSkill_Check();
		// Time.timeScale is global in Unity, so this clears any value left by an earlier scene.
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Shows the review panel once: only when the "review" preference is still 0 and the hard-mode
	/// best stage is at least 2. The flag is written before the panel opens, so it never shows
	/// again.
	/// </summary>
	private void Check_Review()
	{
		if (PlayerPrefs.GetInt("review") == 0 && Singleton<DataManager>.Instance.gameData.Maxstageclear_hard >= 2)
		{
			PlayerPrefs.SetInt("review", 1);
			State_OC = 12;
			SetUI();
		}
	}

	/// <summary>
	/// Starts the lobby tutorial the first time only; the "tutorial" preference is set to 1 at once
	/// so it cannot repeat.
	/// </summary>
	private void First_Tutorial()
	{
		if (PlayerPrefs.GetInt("tutorial") == 0)
		{
			InTutorialing = true;
			PlayerPrefs.SetInt("tutorial", 1);
			Lobby_Tutorial.instance.totutorial();
		}
	}

	/// <summary>
	/// Shows one skill button for each learned skill in Skill_Bool[0..3]; UI_OB_SKILL needs at
	/// least 4 entries.
	/// </summary>
	private void SetSkill_Check()
	{
		for (int i = 0; i < 4; i++)
		{
			if (Singleton<DataManager>.Instance.gameData.Skill_Bool[i])
			{
				UI_OB_SKILL[i].SetActive(true);
			}
			else
			{
				UI_OB_SKILL[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Resets every tab index to its start page; note State_Mship starts at 2 and State_Middle_3_2
	/// at 3, not 0.
	/// </summary>
	private void Start()
	{
		FrameManager.instance.SetFrame();
		GameState = 0;
		State_Mship = 2;
		State_OC = 1;
		State_Open = 0;
		State_Turret = 0;
		State_Shop = 0;
		State_Opiton = 0;
		State_Planet = 0;
		State_Reserch = 0;
		State_Iship = 0;
		State_Book = 0;
		State_Middle_3_1 = 0;
		State_Middle_3_2 = 3;
		State_Middle_5_1 = 0;
		State_Middle_8_1 = 0;
		Skill1_Bool = false;
		Infor_Stream_Time = 0f;
		Infor_KillMonster = 0;
		// The working copies are filled before the first SetUI and before the tutorial and review
		// checks, either of which may switch State_OC again after that first draw.
		LoadAllData_InDataManager();
		SetUI();
		SetUI_Option();
		SetMagUI();
		First_Tutorial();
		// Runs after First_Tutorial, so if both fire the review panel (State_OC 12) is the one
		// left showing.
		Check_Review();
	}

	/// <summary>
	/// Copies saved values into the working fields. Skill streams come from PlayerPrefs, and
	/// S0_CT_Stream is always reset to 0, so the passive starts uncharged each time the scene
	/// loads.
	/// </summary>
	private void LoadAllData_InDataManager()
	{
		sliver = Singleton<DataManager>.Instance.gameData.sliver;
		gold = Singleton<DataManager>.Instance.gameData.gold;
		redgem = Singleton<DataManager>.Instance.gameData.gem_red;
		bluegem = Singleton<DataManager>.Instance.gameData.gem_blue;
		planet = Singleton<DataManager>.Instance.gameData.planet;
		LV = Singleton<DataManager>.Instance.gameData.playerLevel;
		EXP = Singleton<DataManager>.Instance.gameData.playerExp;
		Ticket_1 = Singleton<DataManager>.Instance.gameData.NormalTicket;
		Ticket_2 = Singleton<DataManager>.Instance.gameData.RaidTicket;
		Ticket_3 = Singleton<DataManager>.Instance.gameData.DefenseTicket;
		Ticket_4 = Singleton<DataManager>.Instance.gameData.EventTicket;
		S0_CT_Stream = 0f;
		S1_CT_Stream = PlayerPrefs.GetInt("skill_1_stream");
		S2_CT_Stream = PlayerPrefs.GetInt("skill_2_stream");
		S3_CT_Stream = PlayerPrefs.GetInt("skill_3_stream");
		Lasttime_GI[0] = Singleton<DataManager>.Instance.gameData.LastTime_GI_1;
		Lasttime_GI[1] = Singleton<DataManager>.Instance.gameData.LastTime_GI_2;
		Lasttime_GI[2] = Singleton<DataManager>.Instance.gameData.LastTime_GI_3;
		Lasttime_GI[3] = Singleton<DataManager>.Instance.gameData.LastTime_GI_4;
		// A slot with time left is marked active again; slots at 0 keep their default false.
		for (int i = 0; i < 4; i++)
		{
			if (Lasttime_GI[i] > 0f)
			{
				GI_ACTIVE[i] = true;
			}
		}
		GameScript_UI_Lobby.instance.SetUI_Lv();
		GameScript_UI_Lobby.instance.Check_Red_Icon();
	}

	/// <summary>
	/// Writes all working values back to gameData, then persists with SaveData and reports
	/// achievements. Ticket timers and buff timers come from DataStreamManager rather than this
	/// class.
	/// </summary>
	public void SaveAllData_InDataManager()
	{
		Singleton<DataManager>.Instance.gameData.sliver = sliver;
		Singleton<DataManager>.Instance.gameData.gold = gold;
		Singleton<DataManager>.Instance.gameData.gem_red = redgem;
		Singleton<DataManager>.Instance.gameData.gem_blue = bluegem;
		Singleton<DataManager>.Instance.gameData.planet = planet;
		Singleton<DataManager>.Instance.gameData.playerLevel = LV;
		Singleton<DataManager>.Instance.gameData.playerExp = EXP;
		Singleton<DataManager>.Instance.gameData.NormalTicket = Ticket_1;
		Singleton<DataManager>.Instance.gameData.RaidTicket = Ticket_2;
		Singleton<DataManager>.Instance.gameData.DefenseTicket = Ticket_3;
		Singleton<DataManager>.Instance.gameData.EventTicket = Ticket_4;
		Singleton<DataManager>.Instance.gameData.NormalTime = DataStreamManager.instance.Time_occupation_T;
		Singleton<DataManager>.Instance.gameData.RaidTime = DataStreamManager.instance.Time_raid_T;
		Singleton<DataManager>.Instance.gameData.DefenseTime = DataStreamManager.instance.Time_defense_T;
		Singleton<DataManager>.Instance.gameData.EventTime = DataStreamManager.instance.Time_event_T;
		// Skill streams are stored as ints, so the fraction is dropped: 12.7 is saved as 12.
		PlayerPrefs.SetInt("skill_1_stream", (int)S1_CT_Stream);
		PlayerPrefs.SetInt("skill_2_stream", (int)S2_CT_Stream);
		PlayerPrefs.SetInt("skill_3_stream", (int)S3_CT_Stream);
		Singleton<DataManager>.Instance.gameData.LastTime_GI_1 = Lasttime_GI[0];
		Singleton<DataManager>.Instance.gameData.LastTime_GI_2 = Lasttime_GI[1];
		Singleton<DataManager>.Instance.gameData.LastTime_GI_3 = Lasttime_GI[2];
		Singleton<DataManager>.Instance.gameData.LastTime_GI_4 = Lasttime_GI[3];
		// Bounded by gameData.LastTime_Buff, so DataStreamManager.TimeBuff must be at least as
		// long.
		for (int i = 0; i < Singleton<DataManager>.Instance.gameData.LastTime_Buff.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.LastTime_Buff[i] = DataStreamManager.instance.TimeBuff[i];
		}
		Singleton<DataManager>.Instance.gameData.NowSpace = Spwan_Manager.instance.Nowspace;
		// The best stage only ever rises here; a lower current stage leaves Maxstageclear
		// unchanged.
		if (Spwan_Manager.instance.Nowspace > Singleton<DataManager>.Instance.gameData.Maxstageclear)
		{
			Singleton<DataManager>.Instance.gameData.Maxstageclear = Spwan_Manager.instance.Nowspace;
		}
		// The cast truncates, so 12.7 accumulated seconds adds 12 before the counter is reset to
		// 0.
		Singleton<DataManager>.Instance.gameData.Infor_PlayTime += (int)Infor_Stream_Time;
		Infor_Stream_Time = 0f;
		Singleton<DataManager>.Instance.gameData.Infor_KillMonster += Infor_KillMonster;
		Infor_KillMonster = 0;
		Singleton<DataManager>.Instance.SaveData();
		SaveRankData();
	}

	/// <summary>
	/// Re-reads cooldowns, durations and fire rate from the tables; it is re-run after upgrades and
	/// purchases so the values follow the new levels.
	/// </summary>
	public void DataSettingSkill()
	{
		S0_CT = DataBaseScript.instance.Get_Skill_Passive_Coldtime();
		S1_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(1);
		S2_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(2);
		S3_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(3);
		S1_DR = (float)DataBaseScript.instance.Get_Data_Skill_Duration_Now(1);
		S2_DR = (float)DataBaseScript.instance.Get_Data_Skill_Duration_Now(2);
		S3_DAM = DataBaseScript.instance.Get_Data_Skill_Duration_Now(3);
		S1_FIRERATE = DataBaseScript.instance.Get_Data_Skill_AttackSpeed_Now() * 0.01f;
	}

	/// <summary>
	/// Turrets, escort ships and items from index 1 are shown only when both owned and switched on,
	/// and each active one gets a three-value array: two table values and its level divided by 5.
	/// RequireReceiver makes Unity log an error if the target has no matching method.
	/// </summary>
	private void DataSettingTurretShip()
	{
		for (int i = 1; i < TurretOb.Length; i++)
		{
			if (Singleton<DataManager>.Instance.gameData.turrethave[i])
			{
				if (Singleton<DataManager>.Instance.gameData.turret_onoff[i])
				{
					TurretOb[i].SetActive(true);
					float[] data = new float[3]
					{
						DataBaseScript.instance.GetTurretData(i)[0],
						DataBaseScript.instance.GetTurretData(i)[1],
						Singleton<DataManager>.Instance.gameData.turretlv[i] / 5
					};
					TurretOb[i].SendMessage("SetTurretInput", data, SendMessageOptions.RequireReceiver);
				}
				else
				{
					TurretOb[i].SetActive(false);
				}
			}
			else
			{
				TurretOb[i].SetActive(false);
			}
		}
		for (int j = 1; j < ShipOb.Length; j++)
		{
			if (Singleton<DataManager>.Instance.gameData.fshiphave[j])
			{
				if (Singleton<DataManager>.Instance.gameData.fship_onoff[j])
				{
					ShipOb[j].SetActive(true);
					float[] data2 = new float[3]
					{
						DataBaseScript.instance.GetFshipData(j)[0],
						DataBaseScript.instance.GetFshipData(j)[1],
						Singleton<DataManager>.Instance.gameData.fshiplv[j] / 5
					};
					ShipOb[j].SendMessage("SetTurretSetting", data2, SendMessageOptions.RequireReceiver);
				}
				else
				{
					ShipOb[j].SetActive(false);
				}
			}
			else
			{
				ShipOb[j].SetActive(false);
			}
		}
		for (int k = 0; k < MShipOb.Length; k++)
		{
			MShipOb[k].SetActive(false);
		}
		// NowMShip must be a valid index into MShipOb; all others were hidden just above, so only
		// this one stays visible.
		MShipOb[Singleton<DataManager>.Instance.gameData.NowMShip].SetActive(true);
		// Starts at 1 because item 0 is the magnet, which Buy_mag and SetMagUI handle on their
		// own.
		for (int l = 1; l < OB_ITEM_ETC.Length; l++)
		{
			if (Singleton<DataManager>.Instance.gameData.Item_Have[l])
			{
				if (Singleton<DataManager>.Instance.gameData.Item_onoff[l])
				{
					OB_ITEM_ETC[l].SetActive(true);
					float[] data3 = new float[3]
					{
						DataBaseScript.instance.GetItemData(l)[0],
						DataBaseScript.instance.GetItemData(l)[1],
						Singleton<DataManager>.Instance.gameData.Item_Lv[l] / 5
					};
					OB_ITEM_ETC[l].SendMessage("SetTurretInput", data3, SendMessageOptions.RequireReceiver);
				}
				else
				{
					OB_ITEM_ETC[l].SetActive(false);
				}
			}
			else
			{
				OB_ITEM_ETC[l].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Buys the magnet for Price_Mag blue gems; with too few gems nothing happens. Buying also
	/// turns the magnet on through the "Magnet" preference.
	/// </summary>
	private void Buy_mag()
	{
		if (bluegem >= Price_Mag)
		{
			bluegem -= Price_Mag;
			Singleton<DataManager>.Instance.gameData.Item_Have[0] = true;
			PlayerPrefs.SetInt("Magnet", 1);
			SaveAllData_InDataManager();
			SetMagUI();
			LobbyObManager.instance.EF_BUY();
			Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Owned magnet: shows the equipped button and sets sprite and effect from the "Magnet"
	/// preference (0 off, anything else on). Not owned: shows the buy button and hides the effect.
	/// </summary>
	private void SetMagUI()
	{
		if (Singleton<DataManager>.Instance.gameData.Item_Have[0])
		{
			BTN_MAG_BUY.SetActive(false);
			BTN_MAG_EQUIPED.SetActive(true);
			if (PlayerPrefs.GetInt("Magnet") == 0)
			{
				Sprite_Mag_Onoff.spriteName = "Btn_Off";
				EF_MAG.SetActive(false);
			}
			else
			{
				Sprite_Mag_Onoff.spriteName = "Btn_On";
				EF_MAG.SetActive(true);
			}
		}
		else
		{
			BTN_MAG_BUY.SetActive(true);
			BTN_MAG_EQUIPED.SetActive(false);
			EF_MAG.SetActive(false);
		}
	}

	/// <summary>
	/// Flips the "Magnet" preference between 0 and 1 and redraws.
	/// </summary>
	private void mag_onoff()
	{
		if (PlayerPrefs.GetInt("Magnet") == 0)
		{
			PlayerPrefs.SetInt("Magnet", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Magnet", 0);
		}
		SetMagUI();
		EffectManager.instance.AudioPlay_Click(1);
	}

	/// <summary>
	/// When INAPP[4] is 0 a video ad is requested for the slot; otherwise the reward is granted at
	/// once through Get_Free_View_End.
	/// </summary>
	private void Buy_GI_Video(int ginum_)
	{
		if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
		{
			UnityAds_GSS.instance.VideVideo_Item(ginum_);
		}
		else
		{
			Get_Free_View_End(ginum_);
		}
	}

	/// <summary>
	/// Slots 0 to 2 each set a 600 s timer (replacing any time left) and give an instant reward: 10
	/// blue gems, 10 red gems or 3 planet. Any other index grants nothing, yet still closes the UI
	/// and plays the success sound.
	/// </summary>
	public void Get_Free_View_End(int ginum_)
	{
		switch (ginum_)
		{
		case 0:
			GI_ACTIVE[ginum_] = true;
			Lasttime_GI[ginum_] = 600f;
			bluegem += 10;
			SaveAllData_InDataManager();
			EffectManager.instance.SystemMessage_Gem_Get(10);
			break;
		case 1:
			GI_ACTIVE[ginum_] = true;
			Lasttime_GI[ginum_] = 600f;
			redgem += 10;
			SaveAllData_InDataManager();
			EffectManager.instance.SystemMessage_Ruby_Get(10);
			break;
		case 2:
			GI_ACTIVE[ginum_] = true;
			Lasttime_GI[ginum_] = 600f;
			planet += 3;
			SaveAllData_InDataManager();
			EffectManager.instance.SystemMessage_Earth_Get(3);
			break;
		}
		CloseUI();
		EffectManager.instance.AudioPlay_Success(0);
	}

	private void Buy_Buff_Video()
	{
		if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
		{
			UnityAds_GSS.instance.VideVideo_Buff();
		}
		else
		{
			BuyGI_Video_INAPP4();
		}
	}

	/// <summary>
	/// Slot 3 only: sets 6000 s, against 300 s in BuyGI_Video; both replace any time left rather
	/// than add to it.
	/// </summary>
	public void BuyGI_Video_INAPP4()
	{
		GI_ACTIVE[3] = true;
		Lasttime_GI[3] = 6000f;
		SaveAllData_InDataManager();
		EffectManager.instance.AudioPlay_Success(0);
	}

	public void BuyGI_Video()
	{
		GI_ACTIVE[3] = true;
		Lasttime_GI[3] = 300f;
		SaveAllData_InDataManager();
		EffectManager.instance.AudioPlay_Success(0);
	}

	/// <summary>
	/// Runs every frame from Update. Active slots count down by Time.deltaTime, which follows
	/// Time.timeScale, and stop when below zero; the remaining time is shown through SecondToTime
	/// after truncating to whole seconds.
	/// </summary>
	private void Check_GI()
	{
		for (int i = 0; i < 4; i++)
		{
			if (GI_ACTIVE[i])
			{
				Sprite_GI_ALPHA[i].alpha = 1f;
				Lasttime_GI[i] -= Time.deltaTime;
				// Clamps at 0 so the label never shows a negative time; the slot turns inactive
				// and next frame shows its buy button again.
				if (Lasttime_GI[i] < 0f)
				{
					Lasttime_GI[i] = 0f;
					GI_ACTIVE[i] = false;
				}
				BTN_GI_BUY[i].SetActive(false);
				BTN_GI_STREAM[i].SetActive(true);
				Label_GI_TIME[i].text = DataBaseScript.instance.SecondToTime((int)Lasttime_GI[i]);
			}
			else
			{
				Sprite_GI_ALPHA[i].alpha = 0.4f;
				BTN_GI_BUY[i].SetActive(true);
				BTN_GI_STREAM[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Ignored while UI_ACTIVE is false, or when the tab pressed is already open (State_OC 0). With
	/// tab 2 open, pressing 2 does nothing and pressing 3 switches. Tab 2 refreshes the info panel
	/// first.
	/// </summary>
	public void selectbot(int getbotnum_)
	{
		if (UI_ACTIVE && (getbotnum_ != State_Open || State_OC != 0))
		{
			if (getbotnum_ == 2)
			{
				Lobby_Infor_UI.instance.SetUI_Infor();
			}
			// OpenUI redraws with the old tab; State_Open is then changed and SetUI runs again
			// with the new one.
			OpenUI();
			State_Open = getbotnum_;
			SetUI();
			EffectManager.instance.AudioPlay(0);
		}
	}

	private void select_middle_3_2(int numb_)
	{
		State_Middle_3_2 = numb_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void select_middle_3_1(int numb_)
	{
		State_Middle_3_1 = numb_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void select_middle_5_1(int numb_)
	{
		State_Middle_5_1 = numb_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
		// Page 2 of this group also initializes the offerwall.
		if (numb_ == 2)
		{
			Lobby_Ingame.instnace.Init_Tapjoy_Offerwall();
		}
	}

	private void select_middle_5_2(int numb_)
	{
		// For page 2 the ticket check runs before the page is shown.
		if (numb_ == 2)
		{
			Shop_Script.instance.Check_Ticket_Max_Have();
		}
		State_Middle_5_2 = numb_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void select_middle_8_1(int numb_)
	{
		State_Middle_8_1 = numb_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Order each frame: labels, skill bars, bonus timers, then Escape. Escape goes open (0) to
	/// closed, closed (1) to pause, pause (2) to closed, tutorial (9) to closed, reward (13) to
	/// closed; other states ignore it.
	/// </summary>
	private void Update()
	{
		SetUI_CheckGoldGem();
		SetUI_Skill();
		Check_GI();
		if (UI_ACTIVE && Input.GetKeyDown(KeyCode.Escape))
		{
			switch (State_OC)
			{
			case 0:
				CloseUI();
				break;
			case 1:
				PauseUI();
				break;
			case 2:
				CloseUI();
				break;
			case 9:
				InTutorialing = false;
				State_OC = 1;
				SetUI();
				break;
			case 13:
				State_OC = 1;
				SetUI();
				break;
			}
		}
		// Counts every frame whatever panel is showing.
		Infor_Stream_Time += Time.deltaTime;
	}

	/// <summary>
	/// Redraws from the state fields: first the top-level panel for State_OC, then the camera, then
	/// for each tab group it hides every page, whitens every tab sprite, and shows and greens the
	/// selected one. Each Sprite_* array must be at least as long as its matching object array.
	/// </summary>
	public void SetUI()
	{
		switch (State_OC)
		{
		case 0:
			UI_OPEN.SetActive(true);
			UI_CLOSE.SetActive(false);
			// The EF_SD object is shown only while the menu is open (state 0).
			EF_SD.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(true);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 1:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(true);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(true);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 2:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 3:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(true);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 4:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(true);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 5:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(true);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 9:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(true);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(false);
			break;
		case 12:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(true);
			UI_REWARD.SetActive(false);
			break;
		case 13:
			UI_OPEN.SetActive(false);
			UI_CLOSE.SetActive(false);
			EF_SD.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_ALL.SetActive(false);
			UI_LOADING.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_TUTORIAL.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_REWARD.SetActive(true);
			break;
		}
		SetCamPos();
		for (int i = 0; i < UI_OPEN_INVEN.Length; i++)
		{
			UI_OPEN_INVEN[i].SetActive(false);
			Sprite_B_Tap[i].spriteName = "list_on_b";
			Sprite_B_Tap[i].color = Color.white;
		}
		UI_OPEN_INVEN[State_Open].SetActive(true);
		// The bottom tab is highlighted only while the menu is open; otherwise every tab keeps the
		// plain sprite.
		if (State_OC == 0)
		{
			Sprite_B_Tap[State_Open].spriteName = "list_off_b";
			Sprite_B_Tap[State_Open].color = Color.green;
		}
		for (int j = 0; j < UI_T_Inven_Turret.Length; j++)
		{
			UI_T_Inven_Turret[j].SetActive(false);
			Sprite_T_Turret[j].color = Color.white;
		}
		UI_T_Inven_Turret[State_Turret].SetActive(true);
		Sprite_T_Turret[State_Turret].color = Color.green;
		for (int k = 0; k < UI_T_Inven_Reserch.Length; k++)
		{
			UI_T_Inven_Reserch[k].SetActive(false);
			Sprite_T_Reserch[k].color = Color.white;
		}
		UI_T_Inven_Reserch[State_Reserch].SetActive(true);
		Sprite_T_Reserch[State_Reserch].color = Color.green;
		for (int l = 0; l < UI_T_Inven_Shop.Length; l++)
		{
			UI_T_Inven_Shop[l].SetActive(false);
			Sprite_T_Shop[l].color = Color.white;
		}
		UI_T_Inven_Shop[State_Shop].SetActive(true);
		Sprite_T_Shop[State_Shop].color = Color.green;
		for (int m = 0; m < UI_T_Inven_Option.Length; m++)
		{
			UI_T_Inven_Option[m].SetActive(false);
			Sprite_T_Option[m].color = Color.white;
		}
		UI_T_Inven_Option[State_Opiton].SetActive(true);
		Sprite_T_Option[State_Opiton].color = Color.green;
		for (int n = 0; n < UI_T_Inven_MShip.Length; n++)
		{
			UI_T_Inven_MShip[n].SetActive(false);
			Sprite_T_MShip[n].color = Color.white;
		}
		UI_T_Inven_MShip[State_Mship].SetActive(true);
		Sprite_T_MShip[State_Mship].color = Color.green;
		for (int i = 0; i < UI_T_Inven_Planet.Length; i++)
		{
			UI_T_Inven_Planet[i].SetActive(false);
			Sprite_T_Planet[i].color = Color.white;
		}
		UI_T_Inven_Planet[State_Planet].SetActive(true);
		Sprite_T_Planet[State_Planet].color = Color.green;
		for (int i = 0; i < UI_T_Inven_Iship.Length; i++)
		{
			UI_T_Inven_Iship[i].SetActive(false);
			Sprite_T_Iship[i].color = Color.white;
		}
		UI_T_Inven_Iship[State_Iship].SetActive(true);
		Sprite_T_Iship[State_Iship].color = Color.green;
		for (int i = 0; i < UI_T_Inven_Book.Length; i++)
		{
			UI_T_Inven_Book[i].SetActive(false);
			Sprite_T_Book[i].color = Color.white;
		}
		UI_T_Inven_Book[State_Book].SetActive(true);
		Sprite_T_Book[State_Book].color = Color.green;
		for (int i = 0; i < Ob_UI_Middle_3_1.Length; i++)
		{
			Ob_UI_Middle_3_1[i].SetActive(false);
			Sprite_UI_Middle_3_1[i].color = Color.white;
		}
		Ob_UI_Middle_3_1[State_Middle_3_1].SetActive(true);
		Sprite_UI_Middle_3_1[State_Middle_3_1].color = Color.green;
		for (int i = 0; i < Ob_UI_Middle_3_2.Length; i++)
		{
			Ob_UI_Middle_3_2[i].SetActive(false);
			Sprite_UI_Middle_3_2[i].color = Color.white;
		}
		Ob_UI_Middle_3_2[State_Middle_3_2].SetActive(true);
		Sprite_UI_Middle_3_2[State_Middle_3_2].color = Color.green;
		for (int i = 0; i < Ob_UI_Middle_5_1.Length; i++)
		{
			Ob_UI_Middle_5_1[i].SetActive(false);
			Sprite_UI_Middle_5_1[i].color = Color.white;
		}
		Ob_UI_Middle_5_1[State_Middle_5_1].SetActive(true);
		Sprite_UI_Middle_5_1[State_Middle_5_1].color = Color.green;
		for (int i = 0; i < Ob_UI_Middle_5_2.Length; i++)
		{
			Ob_UI_Middle_5_2[i].SetActive(false);
			Sprite_UI_Middle_5_2[i].color = Color.white;
		}
		Ob_UI_Middle_5_2[State_Middle_5_2].SetActive(true);
		Sprite_UI_Middle_5_2[State_Middle_5_2].color = Color.green;
		for (int i = 0; i < Ob_UI_Middle_8_1.Length; i++)
		{
			Ob_UI_Middle_8_1[i].SetActive(false);
			Sprite_UI_Middle_8_1[i].color = Color.white;
		}
		Ob_UI_Middle_8_1[State_Middle_8_1].SetActive(true);
		Sprite_UI_Middle_8_1[State_Middle_8_1].color = Color.green;
		// Shown as the turret DPS followed by the all-damage bonus, e.g. "1.2K (+35%)" in whatever
		// form Get_String_Number_Gold gives.
		Label_Dps.text = DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Dps_Turret()) + " (+" + DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Dam_Persent_All()) + "%)";
		Label_Dps_fship.text = DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Dps_Fship());
		Label_Tp.text = DataBaseScript.instance.Get_Turret_Point_Now() + " / " + DataBaseScript.instance.Get_Turret_Point_Max_Now();
		Label_Lp.text = DataBaseScript.instance.Get_Leader_Point_Now() + " / " + DataBaseScript.instance.Get_Leader_Point_Max_Now();
		Label_Dps_TOTAL.text = DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Data_Dps_All_Added());
		Label_Tp_MAX.text = "" + DataBaseScript.instance.Get_Turret_Point_Max_Now();
		Label_Lp_MAX.text = "" + DataBaseScript.instance.Get_Leader_Point_Max_Now();
	}

	/// <summary>
	/// The passive (skill 0) charges by time; skills 1 to 3 only show progress here. Example: S0_CT
	/// 10 and stream 7.3 give s0 0.73 and the label "73%". Once the stream reaches S0_CT it is
	/// pinned there and ElectShot_Charged is sent once.
	/// </summary>
	private void SetUI_Skill()
	{
		if (S0_CT_Stream < S0_CT)
		{
			S0_CT_Stream += Time.deltaTime;
		}
		else
		{
			if (!S0_Charged)
			{
				PlayerOb.SendMessage("ElectShot_Charged", SendMessageOptions.DontRequireReceiver);
				S0_Charged = true;
			}
			S0_CT_Stream = S0_CT;
		}
		// The ready effect follows the stream each frame, so it turns on the frame after a hit
		// fills the counter.
		if (S1_CT_Stream < S1_CT)
		{
			EF_SKILLON_1.SetActive(false);
		}
		else
		{
			EF_SKILLON_1.SetActive(true);
		}
		if (S2_CT_Stream < S2_CT)
		{
			EF_SKILLON_2.SetActive(false);
		}
		else
		{
			EF_SKILLON_2.SetActive(true);
		}
		if (S3_CT_Stream < S3_CT)
		{
			EF_SKILLON_3.SetActive(false);
		}
		else
		{
			EF_SKILLON_3.SetActive(true);
		}
		s0 = S0_CT_Stream / S0_CT;
		s1 = S1_CT_Stream / S1_CT;
		s2 = S2_CT_Stream / S2_CT;
		s3 = S3_CT_Stream / S3_CT;
		Label_Skill0.text = (int)(s0 * 100f) + "%";
		// Raw values, e.g. "12 / 30", not a percentage as for skill 0.
		Label_Skill1.text = S1_CT_Stream + " / " + S1_CT;
		Label_Skill2.text = S2_CT_Stream + " / " + S2_CT;
		Label_Skill3.text = S3_CT_Stream + " / " + S3_CT;
		Sprite_Skill0.fillAmount = s0;
		Sprite_Skill1.fillAmount = s1;
		Sprite_Skill2.fillAmount = s2;
		Sprite_Skill3.fillAmount = s3;
		Bar_SK_0.value = s0;
		Bar_SK_1.value = s1;
		Bar_SK_2.value = s2;
		Bar_SK_3.value = s3;
	}

	/// <summary>
	/// Runs every frame. The kill counter turns red once KillMonster reaches the quota
	/// killmonster_.
	/// </summary>
	private void SetUI_CheckGoldGem()
	{
		Label_Sliver.text = DataBaseScript.instance.Get_String_Number_Gold(sliver);
		Label_Gold.text = DataBaseScript.instance.Get_String_Number_Gold(gold);
		Label_RedGem.text = DataBaseScript.instance.Get_String_Number_Gold(redgem);
		Label_BlueGem.text = DataBaseScript.instance.Get_String_Number_Gold(bluegem);
		Label_Planet.text = DataBaseScript.instance.Get_String_Number_Gold(planet);
		Label_Space.text = Space_String + Spwan_Manager.instance.Nowspace;
		Label_max_Space.text = SpaceMax_String + " : " + Singleton<DataManager>.Instance.gameData.Maxstageclear;
		Label_KillMonster.text = "(" + Spwan_Manager.instance.KillMonster + "/" + Spwan_Manager.instance.killmonster_ + ")";
		if (Spwan_Manager.instance.KillMonster >= Spwan_Manager.instance.killmonster_)
		{
			Label_KillMonster.color = Color.red;
		}
		else
		{
			Label_KillMonster.color = Color.white;
		}
		// The ticket labels on tab 3 and in the shop tab 4 are refreshed only while that tab is
		// selected, whether or not the menu is open; a count of 0 shows red.
		if (State_Open == 3)
		{
			// Format: count / max, then the refill timer, e.g. "2 / 5 (00:04:10)" in the form
			// SecondToTime returns.
			string_PlanetBattle_timetext = Ticket_1 + " / " + DataStreamManager.instance.max_ticket_1_ins + " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_occupation_T) + ")";
			string_BossRaid_timetext = Ticket_2 + " / " + DataStreamManager.instance.max_ticket_2_ins + " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_raid_T) + ")";
			Label_PlanetBattle.text = string_PlanetBattle_timetext;
			Label_BossRaid.text = string_BossRaid_timetext;
			if (Ticket_1 == 0)
			{
				Label_PlanetBattle.color = Color.red;
			}
			else
			{
				Label_PlanetBattle.color = Color.green;
			}
			if (Ticket_2 == 0)
			{
				Label_BossRaid.color = Color.red;
			}
			else
			{
				Label_BossRaid.color = Color.green;
			}
		}
		if (State_Open == 4)
		{
			string_PlanetBattle_timetext = "NOW (" + Ticket_1 + " / " + DataStreamManager.instance.max_ticket_1_ins + ")";
			string_BossRaid_timetext = "NOW (" + Ticket_2 + " / " + DataStreamManager.instance.max_ticket_2_ins + ")";
			Label_PlanetBattle_inshop.text = string_PlanetBattle_timetext;
			Label_BossRaid_inshop.text = string_BossRaid_timetext;
			if (Ticket_1 == 0)
			{
				Label_PlanetBattle_inshop.color = Color.red;
			}
			else
			{
				Label_PlanetBattle_inshop.color = Color.green;
			}
			if (Ticket_2 == 0)
			{
				Label_BossRaid_inshop.color = Color.red;
			}
			else
			{
				Label_BossRaid_inshop.color = Color.green;
			}
		}
	}

	/// <summary>
	/// State 0 sets the camera animator's OPEN flag and moves the player to the origin; state 1
	/// clears the flag. Other states leave both untouched.
	/// </summary>
	private void SetCamPos()
	{
		switch (State_OC)
		{
		case 0:
			Cam_2D.SetBool("OPEN", true);
			PlayerOb.transform.position = new Vector3(0f, 0f, 0f);
			break;
		case 1:
			Cam_2D.SetBool("OPEN", false);
			break;
		}
	}

	/// <summary>
	/// OpenUI, PauseUI and CloseUI set State_OC to 0, 2 and 1, redraw and play the click sound.
	/// </summary>
	private void OpenUI()
	{
		State_OC = 0;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void PauseUI()
	{
		State_OC = 2;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	public void CloseUI()
	{
		State_OC = 1;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void tox()
	{
		CloseUI();
	}

	/// <summary>
	/// Saves first so nothing is lost, ends the plugin session, then quits.
	/// </summary>
	private void toexit()
	{
		SaveAllData_InDataManager();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
		Application.Quit();
	}

	/// <summary>
	/// The tab selectors store the index unchecked; SetUI indexes its arrays with it, so callers
	/// must pass a valid page.
	/// </summary>
	private void SelectReserchInven(int invennum_)
	{
		State_Reserch = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectTurretInven(int invennum_)
	{
		State_Turret = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectIShipInven(int invennum_)
	{
		State_Iship = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectShopInven(int invennum_)
	{
		State_Shop = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectOptionInven(int invennum_)
	{
		State_Opiton = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectBookInven(int invennum_)
	{
		State_Book = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Page 2 also refreshes the info panel before it is shown.
	/// </summary>
	private void SelectMShipInven(int invennum_)
	{
		if (invennum_ == 2)
		{
			Lobby_Infor_UI.instance.SetUI_Infor();
		}
		State_Mship = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	private void SelectPlanetInven(int invennum_)
	{
		State_Planet = invennum_;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Advances all three skill streams by a tenth of their cooldown, truncated: S1_CT 45 adds 4. A
	/// stream can pass its cooldown here; the next Skill_Stream_Hit pins it back.
	/// </summary>
	public void Skillitemget(int skillnum)
	{
		S1_CT_Stream += (int)(S1_CT * 0.1f);
		S2_CT_Stream += (int)(S2_CT * 0.1f);
		S3_CT_Stream += (int)(S3_CT * 0.1f);
		InGameEFManager.instance.Play_Sound_Get_Item(2);
	}

	/// <summary>
	/// Each call adds 1 to every stream still below its cooldown. Skills 1 and 2 don't charge while
	/// their effect runs; skill 3 always does. With S2_CT 20 and stream 19 this call makes 20, and
	/// the ready effect appears on the next call or frame.
	/// </summary>
	public void Skill_Stream_Hit()
	{
		if (S1_CT_Stream < S1_CT)
		{
			if (!Skill_1)
			{
				S1_CT_Stream++;
			}
			EF_SKILLON_1.SetActive(false);
		}
		else
		{
			S1_CT_Stream = S1_CT;
			EF_SKILLON_1.SetActive(true);
		}
		if (S2_CT_Stream < S2_CT)
		{
			if (!Skill_2)
			{
				S2_CT_Stream++;
			}
			EF_SKILLON_2.SetActive(false);
		}
		else
		{
			S2_CT_Stream = S2_CT;
			EF_SKILLON_2.SetActive(true);
		}
		if (S3_CT_Stream < S3_CT)
		{
			S3_CT_Stream++;
			EF_SKILLON_3.SetActive(false);
		}
		else
		{
			S3_CT_Stream = S3_CT;
			EF_SKILLON_3.SetActive(true);
		}
	}

	/// <summary>
	/// Fires only when fully charged and while Spwan_Manager reports Working_; the charge restarts
	/// from 0.
	/// </summary>
	public void skill0()
	{
		if (S0_CT <= S0_CT_Stream && Spwan_Manager.instance.Working_)
		{
			S0_CT_Stream = 0f;
			S0_Charged = false;
			StartCoroutine("SkillStream0");
		}
	}

	/// <summary>
	/// Plays the start effect, waits 0.1 s, then spawns the projectile chosen by the current mother
	/// ship's ITEM_SP_INDEX and sends it damage and size.
	/// </summary>
	private IEnumerator SkillStream0()
	{
		Instantiate(InGameEFManager.instance.EF_ETC[1], PlayerOb.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		PlayerOb.SendMessage("ElectShot_Shotted", SendMessageOptions.DontRequireReceiver);
		int sk_passive_number_ = DataTableManager.Instance.refMship[Singleton<DataManager>.Instance.gameData.NowMShip].ITEM_SP_INDEX;
		GameObject skill0_ob_ = Instantiate(InGameObManager.instance.Ob_Skill_Click[sk_passive_number_], PlayerOb.transform.position, transform.rotation);
		skill0_ob_.SendMessage("SetDamage_Skill", DataBaseScript.instance.Get_Skill_Passive_Damage_Now(), SendMessageOptions.DontRequireReceiver);
		skill0_ob_.SendMessage("Set_Sizeup", DataBaseScript.instance.Get_Skill_Passive_Size(), SendMessageOptions.DontRequireReceiver);
		// Laser projectiles are parented to the player so they move with it.
		if (skill0_ob_.GetComponent<Bullet_S>() != null && skill0_ob_.GetComponent<Bullet_S>().Laser)
		{
			skill0_ob_.transform.parent = PlayerOb.transform;
		}
		if (skill0_ob_.GetComponent<Bullet_Home>() != null && skill0_ob_.GetComponent<Bullet_Home>().Laser)
		{
			skill0_ob_.transform.parent = PlayerOb.transform;
		}
	}

	/// <summary>
	/// Starts only when skill 1 is idle, charged, the spawner is working and no SkillStream is
	/// running; the stream resets to 0 at once.
	/// </summary>
	private void skill1()
	{
		if (!Skill_1 && S1_CT <= S1_CT_Stream && Spwan_Manager.instance.Working_ && !Skill1_Bool)
		{
			S1_CT_Stream = 0f;
			StartCoroutine("SkillStream");
		}
	}

	/// <summary>
	/// After a 0.5 s lead-in, skill 1 runs for S1_DR seconds with the music at pitch 1.5 and
	/// MapSpeed 4, then sets both back to 1.
	/// </summary>
	private IEnumerator SkillStream()
	{
		Skill1_Bool = true;
		Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Skill_1 = true;
		Skill_1_EF.SetActive(true);
		SFX_BGM.pitch = 1.5f;
		Spwan_Manager.instance.MapSpeed = 4f;
		yield return new WaitForSeconds(S1_DR);
		Skill_1 = false;
		Skill1_Bool = false;
		Skill_1_EF.SetActive(false);
		Spwan_Manager.instance.MapSpeed = 1f;
		SFX_BGM.pitch = 1f;
	}

	/// <summary>
	/// Resetting the stream to 0 means skill 2 cannot start again until it is fully recharged.
	/// </summary>
	private void skill2()
	{
		if (!Skill_2 && S2_CT <= S2_CT_Stream && Spwan_Manager.instance.Working_)
		{
			S2_CT_Stream = 0f;
			StartCoroutine("SkillStream2");
		}
	}

	/// <summary>
	/// Ob_Skill[1] is spawned with no position, so it keeps the prefab's own position and rotation;
	/// Skill_2 turns true 1 s later for S2_DR seconds.
	/// </summary>
	private IEnumerator SkillStream2()
	{
		Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
		Instantiate(InGameObManager.instance.Ob_Skill[1]);
		yield return new WaitForSeconds(1f);
		Skill_2 = true;
		yield return new WaitForSeconds(S2_DR);
		Skill_2 = false;
	}

	private void skill3()
	{
		if (S3_CT <= S3_CT_Stream && Spwan_Manager.instance.Working_)
		{
			S3_CT_Stream = 0f;
			StartCoroutine("SkillStream3");
		}
	}

	/// <summary>
	/// Spawns the skill 3 object at the player after a 0.5 s lead-in.
	/// </summary>
	private IEnumerator SkillStream3()
	{
		Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Instantiate(InGameObManager.instance.Ob_Skill[2], PlayerOb.transform.position, transform.rotation);
	}

	/// <summary>
	/// Upgrades a turret with silver, using price element [1]; the buy handlers use element [0].
	/// Nothing happens if silver is short.
	/// </summary>
	private void UTR(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetTurretPrice(t_num_)[1];
		if (sliver >= price_)
		{
			sliver -= price_;
			Singleton<DataManager>.Instance.gameData.turretlv[t_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			LobbyObManager.instance.EF_BUY();
			Instantiate(InGameObManager.instance.ob_EF_2D[2], TurretOb[t_num_].transform.position, transform.rotation);
			GameScript_UI_Lobby.instance.Check_Red_Icon();
			T_U_ONOFF();
			UIEF_W_Script.instance.LV_EF_TURRET(t_num_);
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Buys a turret with red gems, then tries to switch it on through BTR_ONOFF.
	/// </summary>
	private void BTR(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetTurretPrice(t_num_)[0];
		if (redgem >= price_)
		{
			redgem -= price_;
			Singleton<DataManager>.Instance.gameData.turrethave[t_num_] = true;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			LobbyObManager.instance.EF_BUY();
			Instantiate(InGameObManager.instance.ob_EF_2D[3], TurretOb[t_num_].transform.position, transform.rotation);
			T_U_ONOFF();
			BTR_ONOFF(t_num_);
			EffectManager.instance.AudioPlay_Success(0);
		}
		else
		{
			Debug.Log("NOT ENOUGH GOLD");
		}
	}

	/// <summary>
	/// Toggles a turret. Switching on needs free turret points: with 8 used, a cost of 3 and a max
	/// of 10, 11 is over 10, so it is refused and the TP message appears. Switching off always
	/// works.
	/// </summary>
	private void BTR_ONOFF(int t_numb_)
	{
		if (!Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_])
		{
			int tp_ = DataTableManager.Instance.refTurret[t_numb_].ITEM_TP;
			if (DataBaseScript.instance.Get_Turret_Point_Now() + tp_ <= DataBaseScript.instance.Get_Turret_Point_Max_Now())
			{
				Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_] = true;
				SaveAllData_InDataManager();
				DataSettingTurretShip();
				T_U_ONOFF();
				EffectManager.instance.AudioPlay_Click(0);
			}
			else
			{
				Instantiate(EffectManager.instance.SMG_TP_NEED);
			}
		}
		else
		{
			Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_] = false;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			T_U_ONOFF();
			EffectManager.instance.AudioPlay_Click(0);
		}
	}

	/// <summary>
	/// Same toggle for items; items also spend turret points, using refItem's ITEM_TP.
	/// </summary>
	private void BITEM_ONOFF(int t_num_)
	{
		if (!Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_])
		{
			int tp_ = DataTableManager.Instance.refItem[t_num_].ITEM_TP;
			if (DataBaseScript.instance.Get_Turret_Point_Now() + tp_ <= DataBaseScript.instance.Get_Turret_Point_Max_Now())
			{
				Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_] = true;
				SaveAllData_InDataManager();
				DataSettingTurretShip();
				T_U_ONOFF();
				EffectManager.instance.AudioPlay_Click(0);
			}
			else
			{
				Instantiate(EffectManager.instance.SMG_TP_NEED);
			}
		}
		else
		{
			Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_] = false;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			T_U_ONOFF();
			EffectManager.instance.AudioPlay_Click(0);
		}
	}

	/// <summary>
	/// Same toggle for escort ships, checked against leader points; the cost is read from
	/// refFship's ITEM_TP field.
	/// </summary>
	private void BFS_ONOFF(int t_numb_)
	{
		if (!Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_])
		{
			int lp_ = DataTableManager.Instance.refFship[t_numb_].ITEM_TP;
			if (DataBaseScript.instance.Get_Leader_Point_Now() + lp_ <= DataBaseScript.instance.Get_Leader_Point_Max_Now())
			{
				Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_] = true;
				SaveAllData_InDataManager();
				DataSettingTurretShip();
				T_U_ONOFF();
				EffectManager.instance.AudioPlay_Click(0);
			}
			else
			{
				Instantiate(EffectManager.instance.SMG_LP_NEED);
			}
		}
		else
		{
			Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_] = false;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			T_U_ONOFF();
			EffectManager.instance.AudioPlay_Click(0);
		}
	}

	/// <summary>
	/// Buys an item with planet and then tries to switch it on.
	/// </summary>
	private void BITEM(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetItemPrice(t_num_)[0];
		if (planet >= price_)
		{
			planet -= price_;
			Singleton<DataManager>.Instance.gameData.Item_Have[t_num_] = true;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			T_U_ONOFF();
			BITEM_ONOFF(t_num_);
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Upgrades an item with silver, price element [1].
	/// </summary>
	private void UITEM(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetItemPrice(t_num_)[1];
		if (sliver >= price_)
		{
			sliver -= price_;
			Singleton<DataManager>.Instance.gameData.Item_Lv[t_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			T_U_ONOFF();
			GameScript_UI_Lobby.instance.Check_Red_Icon();
			UIEF_W_Script.instance.LV_EF_TURRET_SP(t_num_);
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Makes ms_numb_ the current mother ship and rebuilds the scene objects and skill values for
	/// it.
	/// </summary>
	private void SMS(int ms_numb_)
	{
		Singleton<DataManager>.Instance.gameData.NowMShip = ms_numb_;
		SaveAllData_InDataManager();
		DataSettingTurretShip();
		DataSettingSkill();
		EffectManager.instance.AudioPlay_Click(0);
		T_U_ONOFF();
	}

	/// <summary>
	/// Same result as BMS but with no cost: marks the ship owned, selects it, closes the menu and
	/// shows the craft effect.
	/// </summary>
	public void BMS_FREE(int ms_num_)
	{
		Singleton<DataManager>.Instance.gameData.shiphave[ms_num_] = true;
		Singleton<DataManager>.Instance.gameData.NowMShip = ms_num_;
		SaveAllData_InDataManager();
		DataSettingTurretShip();
		DataSettingSkill();
		Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
		T_U_ONOFF();
		LobbyObManager.instance.EF_BUY();
		EffectManager.instance.AudioPlay_Success(0);
		CloseUI();
		GameObject craft_ef_ = Instantiate(EffectManager.instance.UIEF_CRAFT_MSHIP);
		craft_ef_.SendMessage("GetNum_", ms_num_, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Builds a mother ship from material_etc at the same index as the ship; price element [0].
	/// </summary>
	private void BMS(int ms_num_)
	{
		int price_ = DataBaseScript.instance.GetMshipPrice(ms_num_)[0];
		if (Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] >= price_)
		{
			Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] -= price_;
			Singleton<DataManager>.Instance.gameData.shiphave[ms_num_] = true;
			Singleton<DataManager>.Instance.gameData.NowMShip = ms_num_;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
			T_U_ONOFF();
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
			CloseUI();
			GameObject craft_ef_ = Instantiate(EffectManager.instance.UIEF_CRAFT_MSHIP);
			craft_ef_.SendMessage("GetNum_", ms_num_, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Upgrades a mother ship from the same material slot, price element [1].
	/// </summary>
	private void UMS(int ms_num_)
	{
		int price_ = DataBaseScript.instance.GetMshipPrice(ms_num_)[1];
		if (Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] >= price_)
		{
			Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] -= price_;
			Singleton<DataManager>.Instance.gameData.shiplv[ms_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
			T_U_ONOFF();
			GameScript_UI_Lobby.instance.Check_Red_Icon();
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Turning UI_OPEN off and on makes Unity call OnDisable and OnEnable on its components so they
	/// redraw; SetUI then applies the current State_OC, which may hide it again.
	/// </summary>
	private void T_U_ONOFF()
	{
		UI_OPEN.SetActive(false);
		UI_OPEN.SetActive(true);
		SetUI();
	}

	/// <summary>
	/// Upgrades an escort ship with silver, price element [1].
	/// </summary>
	private void UFS(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetFshipPrice(t_num_)[1];
		if (sliver >= price_)
		{
			sliver -= price_;
			Singleton<DataManager>.Instance.gameData.fshiplv[t_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			T_U_ONOFF();
			GameScript_UI_Lobby.instance.Check_Red_Icon();
			UIEF_W_Script.instance.LV_EF_FSHIP(t_num_);
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Buys an escort ship with red gems, then tries to switch it on with BFS_ONOFF.
	/// </summary>
	private void BFS(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetFshipPrice(t_num_)[0];
		if (redgem >= price_)
		{
			redgem -= price_;
			Singleton<DataManager>.Instance.gameData.fshiphave[t_num_] = true;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			LobbyObManager.instance.EF_BUY();
			T_U_ONOFF();
			BFS_ONOFF(t_num_);
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Learns a skill with gold. The skill is charged in full so it can be used at once, and
	/// SetSkill_Check shows its button.
	/// </summary>
	private void SK_BUY(int s_index_)
	{
		int price_ = DataBaseScript.instance.Get_Price_Skill_Learn(s_index_);
		if (gold >= price_)
		{
			gold -= price_;
			Singleton<DataManager>.Instance.gameData.Skill_Bool[s_index_] = true;
			Skill_Full_Charge(s_index_);
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
			CloseUI();
			EffectManager.instance.AudioPlay_Success(0);
			SetSkill_Check();
			GameScript_UI_Lobby.instance.Check_Red_Icon();
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Only indices 1 to 3 are filled; the passive (0) keeps its time-based charge.
	/// </summary>
	private void Skill_Full_Charge(int skill_index_)
	{
		switch (skill_index_)
		{
		case 1:
			S1_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
			break;
		case 2:
			S2_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
			break;
		case 3:
			S3_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
			break;
		}
	}

	private void SKU(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetSkillPrice(t_num_)[0];
		if (gold >= price_)
		{
			gold -= price_;
			Singleton<DataManager>.Instance.gameData.SkillLv[t_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
			UIEF_W_Script.instance.LV_EF_SKILL(t_num_);
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
			T_U_ONOFF();
		}
	}

	/// <summary>
	/// Research upgrade whose currency depends on GetPlanetType: 0 planet, 1 blue gems, 2 silver, 3
	/// gold, 4 red gems. Any other type leaves balance_ at 0, so only a price of 0 or less passes,
	/// and then nothing is deducted.
	/// </summary>
	private void UPN(int t_num_)
	{
		int price_ = DataBaseScript.instance.GetPlanetPrice(t_num_);
		int currency_type_ = DataBaseScript.instance.GetPlanetType(t_num_);
		double balance_ = 0.0;
		switch (currency_type_)
		{
		case 0:
			balance_ = planet;
			break;
		case 1:
			balance_ = bluegem;
			break;
		case 2:
			balance_ = sliver;
			break;
		case 3:
			balance_ = gold;
			break;
		case 4:
			balance_ = redgem;
			break;
		}
		if (balance_ >= price_)
		{
			switch (currency_type_)
			{
			case 0:
				planet -= price_;
				break;
			case 1:
				bluegem -= price_;
				break;
			case 2:
				sliver -= price_;
				break;
			case 3:
				gold -= price_;
				break;
			case 4:
				redgem -= price_;
				break;
			}
			Singleton<DataManager>.Instance.gameData.UpgradeLv[t_num_]++;
			SaveAllData_InDataManager();
			DataSettingTurretShip();
			DataSettingSkill();
			Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
			T_U_ONOFF();
			UIEF_W_Script.instance.LV_EF_RESERCH(t_num_);
			// Research can change timing data, so DataStreamManager recomputes it after the level
			// rises.
			DataStreamManager.instance.SetTimeData_Research_data();
			LobbyObManager.instance.EF_BUY();
			EffectManager.instance.AudioPlay_Success(0);
		}
	}

	/// <summary>
	/// Saves first so the chosen stage is stored as NowSpace before the scene reloads.
	/// </summary>
	private void gospace(int Space_numb_)
	{
		Spwan_Manager.instance.Nowspace = Space_numb_;
		SaveAllData_InDataManager();
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Spends one normal ticket; MODE 0 and STAGE are passed to the next scene through PlayerPrefs,
	/// and the current total DPS is reported to leaderboard 2. With no ticket, a localized message
	/// is shown instead.
	/// </summary>
	private void go_planet(int Space_numb_)
	{
		if (Ticket_1 > 0)
		{
			PlayerPrefs.SetInt("MODE", 0);
			PlayerPrefs.SetInt("STAGE", Space_numb_);
			Ticket_1--;
			SaveAllData_InDataManager();
			SocialManager.instance.RankEnd(2, (int)DataBaseScript.instance.Get_Data_Dps_All_Added());
			Application.LoadLevel("4_Loading_togame");
		}
		else
		{
			EffectManager.instance.SystemMessage_Glow(DataTableManager.Instance.GetLanguageData(226), 3);
		}
	}

	/// <summary>
	/// Same as go_planet with MODE 1, spending a raid ticket.
	/// </summary>
	private void go_bossraid(int Space_numb_)
	{
		if (Ticket_2 > 0)
		{
			PlayerPrefs.SetInt("MODE", 1);
			PlayerPrefs.SetInt("STAGE", Space_numb_);
			Ticket_2--;
			SaveAllData_InDataManager();
			SocialManager.instance.RankEnd(2, (int)DataBaseScript.instance.Get_Data_Dps_All_Added());
			Application.LoadLevel("4_Loading_togame");
		}
		else
		{
			EffectManager.instance.SystemMessage_Glow(DataTableManager.Instance.GetLanguageData(226), 3);
		}
	}

	/// <summary>
	/// Reports stage achievements 0 to 4 for stages above 10, 50, 100, 200 and 500; stage 120
	/// reports 0, 1 and 2. They are reported again on every save while the condition holds.
	/// </summary>
	private void SaveRankData()
	{
		int nowspace = Spwan_Manager.instance.Nowspace;
		double dataAllDps = DataBaseScript.instance.GetDataAllDps();
		if (nowspace > 10)
		{
			SocialManager.instance.AchieveEnd(0);
		}
		if (nowspace > 50)
		{
			SocialManager.instance.AchieveEnd(1);
		}
		if (nowspace > 100)
		{
			SocialManager.instance.AchieveEnd(2);
		}
		if (nowspace > 200)
		{
			SocialManager.instance.AchieveEnd(3);
		}
		if (nowspace > 500)
		{
			SocialManager.instance.AchieveEnd(4);
		}
	}

	/// <summary>
	/// Spawns the pickup effect as a child of the player so it follows it.
	/// </summary>
	public void GetItem_FX()
	{
		GameObject get_item_ef_ = Instantiate(InGameObManager.instance.ob_EF_2D[0], PlayerOb.transform.position, transform.rotation);
		get_item_ef_.transform.parent = PlayerOb.transform;
	}

	/// <summary>
	/// For each of these preferences 0 means on. The "fps" preference indexes Sprite_O_Fps
	/// directly, so it must be a valid index.
	/// </summary>
	private void SetUI_Option()
	{
		if (PlayerPrefs.GetInt("GQ") == 0)
		{
			Sprite_O_DamageText.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_DamageText.spriteName = "Btn_Off";
		}
		if (PlayerPrefs.GetInt("TQ") == 0)
		{
			Sprite_O_GoldText.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_GoldText.spriteName = "Btn_Off";
		}
		if (PlayerPrefs.GetInt("ad_banner") == 0)
		{
			Sprite_O_Banner_Type.color = Color.white;
			Label_O_Banner.text = "TYPE 1";
		}
		else
		{
			Sprite_O_Banner_Type.color = Color.green;
			Label_O_Banner.text = "TYPE 2";
		}
		if (PlayerPrefs.GetInt("bgmoff") == 0)
		{
			Sprite_O_Bgm.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_Bgm.spriteName = "Btn_Off";
		}
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			Sprite_O_EffectSound.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_EffectSound.spriteName = "Btn_Off";
		}
		if (PlayerPrefs.GetInt("g_effectoff") == 0)
		{
			Sprite_O_Effect2d.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_Effect2d.spriteName = "Btn_Off";
		}
		if (PlayerPrefs.GetInt("hpbaroff") == 0)
		{
			Sprite_O_HpBar.spriteName = "Btn_On";
		}
		else
		{
			Sprite_O_HpBar.spriteName = "Btn_Off";
		}
		for (int i = 0; i < Sprite_O_Fps.Length; i++)
		{
			Sprite_O_Fps[i].color = Color.white;
		}
		Sprite_O_Fps[PlayerPrefs.GetInt("fps")].color = Color.green;
		SetUI_Effect_OnOff();
	}

	/// <summary>
	/// Shows or hides every EF2D_ON object from the "g_effectoff" preference (0 shows them).
	/// </summary>
	private void SetUI_Effect_OnOff()
	{
		if (PlayerPrefs.GetInt("g_effectoff") == 0)
		{
			for (int i = 0; i < EF2D_ON.Length; i++)
			{
				EF2D_ON[i].SetActive(true);
			}
		}
		else
		{
			for (int j = 0; j < EF2D_ON.Length; j++)
			{
				EF2D_ON[j].SetActive(false);
			}
		}
	}

	/// <summary>
	/// The option buttons flip their preference between 0 and 1 and redraw the options page.
	/// </summary>
	private void Btn_DT()
	{
		if (PlayerPrefs.GetInt("GQ") == 0)
		{
			PlayerPrefs.SetInt("GQ", 1);
		}
		else
		{
			PlayerPrefs.SetInt("GQ", 0);
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	private void Btn_GT()
	{
		if (PlayerPrefs.GetInt("TQ") == 0)
		{
			PlayerPrefs.SetInt("TQ", 1);
		}
		else
		{
			PlayerPrefs.SetInt("TQ", 0);
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// The banner is rebuilt after the preference changes in both directions.
	/// </summary>
	private void Btn_Banner()
	{
		if (PlayerPrefs.GetInt("ad_banner") == 0)
		{
			PlayerPrefs.SetInt("ad_banner", 1);
			FullAD_Ingame.instance.MakeBanner();
		}
		else
		{
			PlayerPrefs.SetInt("ad_banner", 0);
			FullAD_Ingame.instance.MakeBanner();
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Music uses InGameBgm here, while the effect-sound toggle below refreshes through
	/// BGM_MANAGER.
	/// </summary>
	private void Btn_BGM()
	{
		if (PlayerPrefs.GetInt("bgmoff") == 0)
		{
			PlayerPrefs.SetInt("bgmoff", 1);
		}
		else
		{
			PlayerPrefs.SetInt("bgmoff", 0);
		}
		InGameBgm.instance.SetBgm();
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	private void Btn_EFFECTSOUND()
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			PlayerPrefs.SetInt("effectoff", 1);
			BGM_MANAGER.instance.SetBgm();
		}
		else
		{
			PlayerPrefs.SetInt("effectoff", 0);
			BGM_MANAGER.instance.SetBgm();
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Stores the chosen frame-rate index and lets FrameManager apply it.
	/// </summary>
	private void Btn_Fps(int numb_)
	{
		PlayerPrefs.SetInt("fps", numb_);
		FrameManager.instance.SetFrame();
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	private void Btn_EFFECT2D()
	{
		if (PlayerPrefs.GetInt("g_effectoff") == 0)
		{
			PlayerPrefs.SetInt("g_effectoff", 1);
		}
		else
		{
			PlayerPrefs.SetInt("g_effectoff", 0);
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	private void Btn_HPBAR_VIEW()
	{
		if (PlayerPrefs.GetInt("hpbaroff") == 0)
		{
			PlayerPrefs.SetInt("hpbaroff", 1);
		}
		else
		{
			PlayerPrefs.SetInt("hpbaroff", 0);
		}
		SetUI_Option();
		EffectManager.instance.AudioPlay(0);
	}

	/// <summary>
	/// Adds a percentage bonus from planet data 6 and truncates it: 1000 with a bonus of 10 gives
	/// 1000 + 100 = 1100. get_gold and get_redgem work the same way with data 7 and 8.
	/// </summary>
	public void get_sliver(int it_num_)
	{
		int amount_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(6));
		sliver += amount_;
		Ani_Sliver.Play("UI_GOLD_SCALE", PlayMode.StopAll);
		GameScript_UI_Lobby.instance.Check_Red_Icon();
	}

	public void get_gold(int it_num_)
	{
		int amount_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(7));
		gold += amount_;
		Ani_Gold.Play("UI_GOLD_SCALE", PlayMode.StopAll);
		InGameEFManager.instance.Play_Sound_Get_Item(0);
	}

	public void get_redgem(int it_num_)
	{
		int amount_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(8));
		redgem += amount_;
		Ani_RedGem.Play("UI_GOLD_SCALE", PlayMode.StopAll);
	}

	/// <summary>
	/// Blue gems get no bonus.
	/// </summary>
	public void get_bluegem(int g_bgem_)
	{
		bluegem += g_bgem_;
	}

	/// <summary>
	/// The Now_* getters return the working copies, which may be ahead of gameData until the next
	/// save.
	/// </summary>
	public double Now_Silver()
	{
		return sliver;
	}

	public double Now_Bluegem()
	{
		return bluegem;
	}

	public double Now_Gold()
	{
		return gold;
	}

	public double Now_Redgem()
	{
		return redgem;
	}

	public double Now_Planet()
	{
		return planet;
	}

	private void DeleteAllData()
	{
		ReturnAllData();
	}

	/// <summary>
	/// Resets progress in exchange for planet: the reward is computed from the current stage first,
	/// then silver, gold, red gems, turrets, escort ships, mother ships and skill levels are
	/// cleared. Turrets 0 and 1 and mother ships 0 and 1 stay owned, and NowMShip becomes 1.
	/// </summary>
	private void ReturnAllData()
	{
		int planet_reward_ = DataBaseScript.instance.CalPlanet(Spwan_Manager.instance.Nowspace);
		Singleton<DataManager>.Instance.gameData.sliver = 0.0;
		Singleton<DataManager>.Instance.gameData.gold = 0.0;
		Singleton<DataManager>.Instance.gameData.gem_red = 0;
		Singleton<DataManager>.Instance.gameData.NowMShip = 1;
		Singleton<DataManager>.Instance.gameData.NowSpace = 1;
		Singleton<DataManager>.Instance.gameData.planet += planet_reward_;
		for (int i = 0; i < Singleton<DataManager>.Instance.gameData.turrethave.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.turrethave[i] = false;
			Singleton<DataManager>.Instance.gameData.turretlv[i] = 0;
		}
		Singleton<DataManager>.Instance.gameData.turrethave[0] = true;
		Singleton<DataManager>.Instance.gameData.turrethave[1] = true;
		for (int j = 0; j < Singleton<DataManager>.Instance.gameData.fshiphave.Length; j++)
		{
			Singleton<DataManager>.Instance.gameData.fshiphave[j] = false;
			Singleton<DataManager>.Instance.gameData.fshiplv[j] = 0;
		}
		for (int k = 0; k < Singleton<DataManager>.Instance.gameData.shiphave.Length; k++)
		{
			Singleton<DataManager>.Instance.gameData.shiphave[k] = false;
			Singleton<DataManager>.Instance.gameData.shiplv[k] = 0;
		}
		Singleton<DataManager>.Instance.gameData.shiphave[0] = true;
		Singleton<DataManager>.Instance.gameData.shiphave[1] = true;
		for (int l = 0; l < Singleton<DataManager>.Instance.gameData.SkillLv.Length; l++)
		{
			Singleton<DataManager>.Instance.gameData.SkillLv[l] = 0;
		}
		// Edits gameData directly rather than the working copies; the scene reload then reads them
		// back in Start.
		Singleton<DataManager>.Instance.SaveData();
		LoadThisScene();
	}

	private void LoadThisScene()
	{
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Adds the ad reward of silver, saves, and shows the amount as a message.
	/// </summary>
	public void GetUnityAds()
	{
		sliver += DataBaseScript.instance.GetUnityadsSliver();
		SaveAllData_InDataManager();
		string text_ = "+" + DataBaseScript.instance.GetUnityadsSliver() + " SILVER";
		EffectManager.instance.SystemMessage(text_, 5);
	}

	public void GetUnityAds_GOLD()
	{
		gold += DataBaseScript.instance.GetUnityadsGold();
		SaveAllData_InDataManager();
		string text_ = "+" + DataBaseScript.instance.GetUnityadsGold() + " GOLD";
		EffectManager.instance.SystemMessage(text_, 5);
	}

	/// <summary>
	/// Trades blue gems: 0 gives silver for 10 gems, 1 silver for 500, 2 gold for 10, 3 gold for
	/// 500. Sound 1 plays on success and 2 when gems are short; other values do nothing.
	/// </summary>
	private void buy_withgem(int buynum_)
	{
		switch (buynum_)
		{
		case 0:
			if (bluegem >= 10)
			{
				bluegem -= 10;
				sliver += DataBaseScript.instance.GetSliver_DPS(10);
				SaveAllData_InDataManager();
				EffectManager.instance.AudioPlay(1);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
			}
			break;
		case 1:
			if (bluegem >= 500)
			{
				bluegem -= 500;
				sliver += DataBaseScript.instance.GetSliver_DPS(500);
				SaveAllData_InDataManager();
				EffectManager.instance.AudioPlay(1);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
			}
			break;
		case 2:
			if (bluegem >= 10)
			{
				bluegem -= 10;
				gold += DataBaseScript.instance.GetGold_Dps(10);
				SaveAllData_InDataManager();
				EffectManager.instance.AudioPlay(1);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
			}
			break;
		case 3:
			if (bluegem >= 500)
			{
				bluegem -= 500;
				gold += DataBaseScript.instance.GetGold_Dps(500);
				SaveAllData_InDataManager();
				EffectManager.instance.AudioPlay(1);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
			}
			break;
		}
	}

	private void SetUI_Lv()
	{
	}

	/// <summary>
	/// Raises at most one level per call: with 100 needed, 90 EXP plus 30 becomes level +1 and 20
	/// EXP. A surplus large enough for a second level waits for the next call.
	/// </summary>
	public void GetExp(int ge_)
	{
		EXP += ge_;
		if (EXP >= LV_Manager.instance.Need_Exp(LV))
		{
			CloseUI();
			EffectManager.instance.SystemMessage_Lv_Up(LV);
			EXP -= LV_Manager.instance.Need_Exp(LV);
			LV++;
			// A level-up raises tickets 1 and 2 to their maximum, never lowers them, and restarts
			// their refill timers.
			if (Ticket_1 < DataBaseScript.instance.Max_Ticekt_1())
			{
				Ticket_1 = DataBaseScript.instance.Max_Ticekt_1();
				DataStreamManager.instance.Time_occupation_T = DataBaseScript.instance.Max_Ticket_1_Time();
			}
			if (Ticket_2 < DataBaseScript.instance.Max_Ticekt_2())
			{
				Ticket_2 = DataBaseScript.instance.Max_Ticekt_2();
				DataStreamManager.instance.Time_raid_T = DataBaseScript.instance.Max_Ticket_2_Time();
			}
			// Saves only when a level is gained; plain EXP gains wait for the next save.
			SaveAllData_InDataManager();
			Lobby_Btn_UnlockManager.instance.Check_Btn_Unlock();
		}
		GameScript_UI_Lobby.instance.SetUI_Lv();
	}

	/// <summary>
	/// Shows the save panel and writes a local save.
	/// </summary>
	private void to_s_save()
	{
		State_OC = 4;
		SetUI();
		EffectManager.instance.AudioPlay_Click(0);
		SaveAllData_InDataManager();
	}

	private void to_s_load()
	{
		State_OC = 5;
		SetUI();
		EffectManager.instance.AudioPlay_Click(0);
	}

	/// <summary>
	/// When signed in, starts a cloud save and shows the loading panel until saveend or
	/// saveend_error changes state; otherwise it only asks to sign in, and the button must be
	/// pressed again.
	/// </summary>
	private void tosave()
	{
		if (PlayGameServices.isSignedIn())
		{
			Singleton<DataManager>.Instance.SaveData_Cloud();
			State_OC = 3;
			SetUI();
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	/// <summary>
	/// Loads the snapshot named "USERDATA_GCC" when signed in; the result arrives through loadend
	/// or an error handler.
	/// </summary>
	private void toload()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.loadSnapshot("USERDATA_GCC");
			State_OC = 3;
			SetUI();
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	/// <summary>
	/// Shows a list of up to 5 saved games, with no creating or deleting.
	/// </summary>
	private void toload_new()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.showSnapshotList(5, "Your Saved Games!", allowCreate: false, allowDelete: false);
			State_OC = 3;
			SetUI();
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	private void load_cancel_new()
	{
		tox();
	}

	private void load_data_new()
	{
		PlayGameServices.loadSnapshot("USERDATA_GCC");
	}

	private void saveend()
	{
		EffectManager.instance.SystemMessage("Data Save(Complete)", 1);
		State_OC = 1;
		SetUI();
	}

	/// <summary>
	/// Loads the cloud text into DataManager, then reloads the scene so Start reads the new values.
	/// </summary>
	private void loadend(string getdata_)
	{
		EffectManager.instance.SystemMessage("Data Load(Complete)", 1);
		Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);
		Load_Data_Scene();
	}

	private void Check_Saved_Data()
	{
		PlayGameServices.showSnapshotList(1, "Saved game", allowCreate: false, allowDelete: false);
	}

	private void Load_Data_Scene()
	{
		Application.LoadLevel("GamePlay");
	}

	private IEnumerator LoadWaitScene()
	{
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Shows the message and returns to the closed state.
	/// </summary>
	private void loadend_error()
	{
		EffectManager.instance.SystemMessage("hasDataAvailable", 2);
		State_OC = 1;
		SetUI();
	}

	private void loadend_error_2()
	{
		EffectManager.instance.SystemMessage("Load_Error", 2);
		tox();
	}

	private void saveend_error()
	{
		EffectManager.instance.SystemMessage("Save_Error", 2);
		tox();
	}

	/// <summary>
	/// Opens tab 1 on research page 1.
	/// </summary>
	private void toreserch_tp()
	{
		State_Reserch = 1;
		selectbot(1);
	}

	private void totest_get()
	{
		sliver += 500000.0;
		gold += 500000.0;
		redgem += 500000;
		bluegem += 500000;
		planet += 500000;
		LV++;
		for (int i = 0; i < 100; i++)
		{
			Singleton<DataManager>.Instance.gameData.material_etc[i] += 100;
		}
		SaveAllData_InDataManager();
	}

	/// <summary>
	/// Deletes all saved data and returns to the "0_Logo" scene.
	/// </summary>
	private void resetall()
	{
		Singleton<DataManager>.Instance.Delete_AllData();
		Application.LoadLevel("0_Logo");
	}

	private void tostageclear()
	{
		Singleton<DataManager>.Instance.gameData.Maxstageclear = 100;
		Singleton<DataManager>.Instance.gameData.Maxstageclear_normal = 100;
		Singleton<DataManager>.Instance.gameData.Maxstageclear_hard = 100;
		SaveAllData_InDataManager();
	}

	private void totestlvup()
	{
		GetExp(1000);
	}

	private void toticket_test()
	{
		Ticket_1++;
		Ticket_2++;
		Ticket_3++;
		Ticket_4++;
		SaveAllData_InDataManager();
	}
}
