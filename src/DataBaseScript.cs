/*
 * Computes the game's balance numbers and display strings. These cover unlock texts, booster
 * ticket limits, enemy HP and drop rewards, upgrade prices, damage and DPS, turret and leader
 * points, skill timings, planet research bonuses, experience, and time and number formatting. Most
 * formulas read saved levels and ownership flags from Singleton<DataManager>.Instance.gameData and
 * row values from the DataTableManager.Instance tables, then pass them through shared helpers.
 * GetPlanetData turns a research level into a bonus that many percent getters add up.
 * GetSkillPrice turns a skill level into a cost and effect pair. The *_With_Lv methods turn a
 * level into damage and fire rate, which the DPS loops divide. Start must run before anything
 * reads instance, including this class's own loops that go through DataBaseScript.instance.
 */
using UnityEngine;

public class DataBaseScript : MonoBehaviour {
	/// <summary>
	/// Assigned only in Start, so it stays null until this component has started.
	/// </summary>
	public static DataBaseScript instance;
	# region 타워
	/// <summary>
	/// Inspector-set limits. MSHIP_MAX_NUM bounds the mothership loops in Get_Dam_Mship_All and
	/// Draw_Ship_By_Star, so shiphave, shiplv and refMship must have at least MSHIP_MAX_NUM + 1
	/// entries.
	/// </summary>
	public int SKILL_UPGRADE_MAX_LV;
	public int TURRET_MAX_NUM;
	/// <summary>
	/// Defaults to 8, but a value saved in the inspector overrides it.
	/// </summary>
	public int TURRET_SP_MAX_NUM= 8;	// 특수
	public int FSHIP_MAX_NUM;
	public int MSHIP_MAX_NUM;

	#endregion
	/// <summary>
	/// Hidden from the inspector and reset to 0 each time Start runs.
	/// </summary>
	[HideInInspector] public int STATE_GAME;

	void Start () {
		// Keeps this GameObject alive across scene loads. Because every Start overwrites instance,
		// a second copy started in a later scene takes over the static reference.
		DontDestroyOnLoad (this);
		instance = this;

		STATE_GAME = 0;
	}



	# region 언락


	/// <summary>
	/// Returns three strings: a bracketed header, a title and an optional detail line. The branches
	/// compare lv_ against the unlock levels in order, so if two unlock levels are equal only the
	/// earlier branch can match. A level with no unlock returns three empty strings.
	/// </summary>
	public string[] Get_Unlock_String_By_Level(int lv_)
	{
		string[] text_=new string[3];
		text_ [0] = string.Empty;
		text_ [1] = string.Empty;
		text_ [2] = string.Empty;



		if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_BTN) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] = "" + DataTableManager.Instance.GetLanguageData (131); //"타워";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] = "" + DataTableManager.Instance.GetLanguageData(133); //"사이드 타워 탭 언락";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(134); //"서브 타워 탭 언락";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(118); //"특수 타워";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_TAP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(137); //"스킬";
			text_ [2] = ""+ DataTableManager.Instance.GetLanguageData(193); //소형 무기 공격 속도 증가";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(194); //"중형 타워 공격 속도 증가";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] = "" + DataTableManager.Instance.GetLanguageData(195); //대형 무기 공격 속도 증가";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(254); //"항성계 전투";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(255); //"레이드";
			text_ [2] = "" + DataTableManager.Instance.GetLanguageData(136);
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_RESERCH_BTN) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(138); //"리서치 탭";
			text_ [2] = "";
		} else if (lv_ == Unlock_Lv_Manager.instance.LV_ISHIP_BTN) {
			text_ [0] = "["+ DataTableManager.Instance.GetLanguageData(224) + "]";
			text_ [1] =  "" + DataTableManager.Instance.GetLanguageData(171); //"선대 오픈";
			text_ [2] = "";
		}





		return text_;

	}

	#endregion

	#region 부스터 티켓 갯수


	/// <summary>
	/// Starts from 1 and adds the planet 36 research bonus. That bonus is level × 1 and
	/// GetPlanet_Max_Lv caps planet 36 at level 1, so the result is 1 or 2. Max_Ticekt_2 does the
	/// same with planet 37.
	/// </summary>
	public int Max_Ticekt_1()
	{
		int max_=1;
		max_ = 1+(int)(GetPlanetData (36));
		return max_;
	}

	public int Max_Ticekt_2()
	{
		int max_=1;
		max_ = 1+(int)(GetPlanetData (37));
		return max_;
	}

	/// <summary>
	/// Ticket kinds 3 and 4 take no research bonus and return a flat 1.
	/// </summary>
	public int Max_Ticekt_3()
	{
		int max_=1;
		return max_;
	}

	public int Max_Ticekt_4()
	{
		int max_=1;
		return max_;
	}

	#endregion

	#region 

	/// <summary>
	/// Durations are in seconds: 3 × 60 = 180 for ticket kinds 1, 3 and 4, and 10 × 60 = 600 for
	/// kind 2.
	/// </summary>
	public float Max_Ticket_1_Time()
	{
		float max_=3* 60;
		return max_;
	}
	public float Max_Ticket_2_Time()
	{
		float max_=10* 60;
		return max_;
	}
	public float Max_Ticket_3_Time()
	{
		float max_=3* 60;
		return max_;
	}
	public float Max_Ticket_4_Time()
	{
		float max_=3* 60;
		return max_;
	}
	#endregion


	#region 적 채력 

	/// <summary>
	/// HP grows linearly as default × (1 + lv). For example, 100 HP at lv 4 gives 500, and lv 0
	/// returns the default unchanged. The boss version below uses the same formula.
	/// </summary>
	public double Get_Enemy_Hp_by_Lv(double default_hp_,int lv_)
	{
		double enemyhp_=0;
		enemyhp_ = default_hp_ + (default_hp_ * lv_);



		return enemyhp_;
	}

	public double Get_Enemy_Boss_Hp_by_Lv(double default_hp_,int lv_)
	{
		double bosshp_=0;
		bosshp_ = default_hp_ + (default_hp_ * lv_);



		return bosshp_;
	}
	#endregion

	#region 실버 개체별
	/// <summary>
	/// The HP is clamped to 100,000,000 before the int cast so the cast stays within int range.
	/// Silver is 1 + hp / 10 with integer division, capped at 1,000,000. For example, 2,345 HP
	/// gives 1 + 234 = 235. The cap is reached from about 9,999,990 HP upward. There is no lower
	/// clamp.
	/// </summary>
	public int Get_Silver_by_Hp(double default_hp_)
	{
		int silver_=0;
		int realhp_int = 0;

		if (default_hp_ > 100000000)
		{
			realhp_int = 100000000;
		}
		else
		{
			realhp_int = (int)default_hp_;
		}

		int result_resource_=1;

		int hp_resource_ =realhp_int /10;

		silver_ = result_resource_ + hp_resource_;

		if(silver_ > 1000000)
		{
			silver_ = 1000000;
		}
		return silver_;
	}

	/// <summary>
	/// The HP argument does not affect the result; the sum is always 10 + 0 = 10.
	/// </summary>
	public int Get_Gold_by_Hp(double default_hp_)
	{
		int gold_=0;
		int default_gold_ = 10;
		int resource_order_item_gem_ = 0;
		gold_ = default_gold_ + resource_order_item_gem_;
		return gold_;
	}

	/// <summary>
	/// Uses the same 100,000,000 clamp as silver, then gives 1 + hp / 100 with a floor of 1. For
	/// example, 2,345 HP gives 1 + 23 = 24. The largest possible value is 1,000,001. The floor only
	/// matters when a negative HP makes the integer part negative.
	/// </summary>
	public int Get_Redgem_by_Hp(double default_hp_double_)
	{
		int redgem_=0;
		int resource_int_ = 0;
		int default_redgem_ = 1;

		if (default_hp_double_ > 100000000)
		{
			resource_int_ = 100000000;
		}
		else
		{
			resource_int_ = (int)default_hp_double_;
		}
		int hp_redgem_ = resource_int_ /100;

		redgem_ = default_redgem_ + hp_redgem_;

		if (redgem_ < 1)
		{
			redgem_ = 1;
		}

		return redgem_;
	}


	/// <summary>
	/// Both drop chances are fixed at 7 and take no research bonus.
	/// </summary>
	public int Get_Drop_Persent_Redgem_by_enemy()
	{
		int drop_persent=0;
		drop_persent = 7;
		return drop_persent;
	}


	public int Get_Drop_Persent_planet_by_enemy()
	{
		int drop_persent=0;
		drop_persent = 7;
		return drop_persent;
	}
	#endregion

	#region 자원 드랍률

	/// <summary>
	/// The initial literal is overwritten, so the result is only the truncated planet 6 bonus (2
	/// per level). For example, level 10 gives 20. Gold and red gem below use planets 7 and 8 in
	/// the same way.
	/// </summary>
	public int Get_Silver_Persent_All()
	{
		int silver_persent_=3;
		int resource_silver_persent_ = (int)(GetPlanetData (6));
		silver_persent_ = resource_silver_persent_;
		return silver_persent_;
	}
	public int Get_Gold_Persent_All()
	{
		int gold_persent_=3;
		int resource_gold_persent_ = (int)(GetPlanetData (7));
		gold_persent_ = resource_gold_persent_;
		return gold_persent_;
	}

	public int Get_Redgem_Persent_All()
	{
		int redgem_persent_=0;
		int resource_redgem_persent_ = (int)(GetPlanetData (8));
		redgem_persent_ = resource_redgem_persent_;
		return redgem_persent_;
	}

	/// <summary>
	/// Adds planet 9 (2 per level) and planet 35 (10 per level), each truncated separately. For
	/// example, level 5 in both gives 10 + 50 = 60.
	/// </summary>
	public int Get_Item_Drop_Persent_All()
	{
		int drop_persent_=1;
		int resource_item_drop_persent_ = (int)GetPlanetData (9)+(int)GetPlanetData(35);
		drop_persent_ = resource_item_drop_persent_;
		return drop_persent_;
	}
	#endregion

	#region 업그레이드 할인율 적용

	/// <summary>
	/// The turret discount is planet 1 at 0.5 per level, truncated, so level 7 gives 3 and the
	/// level 50 cap gives 25. GetTurretPrice and GetItemPrice both use it. The fleet discount below
	/// reads planet 2 with the same formula.
	/// </summary>
	public int Get_Upgrade_Turret_Pricedown_Persent_All()
	{
		int down_persent_=0;
		int resource_persent_ = (int)(GetPlanetData (1));
		down_persent_ = resource_persent_;
		return down_persent_;
	}

	public int Get_Upgrade_Fship_Pricedown_Persent_All()
	{
		int down_persent_=0;
		int resource_persent_ = (int)(GetPlanetData (2));
		down_persent_ = resource_persent_;
		return down_persent_;
	}

	#endregion

	#region 딜 적용
	/// <summary>
	/// Adds the five damage research bonuses as floats and truncates them once, then adds the owned
	/// mothership total. For example, planet 5 at level 10 (30) plus planet 30 at level 2 (20) plus
	/// ships worth 15 gives 65 percentage points.
	/// </summary>
	public int Get_Dam_Persent_All()
	{
		int dam_persent_=0;

		int plus_persent_ = Get_Dam_Mship_All ();

		int resource_persent_ = (int)(GetPlanetData (5)+
			GetPlanetData (30)+
			GetPlanetData (50)+
			GetPlanetData (53)+GetPlanetData(80));

		dam_persent_ = resource_persent_+plus_persent_;

		return dam_persent_;
	}
	/// <summary>
	/// Walks mothership indices 1 through MSHIP_MAX_NUM inclusive; index 0 is never read. For each
	/// owned ship it adds that ship's leveled damage as percentage points: ITEM_DAMAGE plus 10% per
	/// level, truncated.
	/// </summary>
	public int Get_Dam_Mship_All()
	{
		int result_ = 0;
		for (int i = 1; i < MSHIP_MAX_NUM+1; i++) {
			if (Singleton <DataManager>.Instance.gameData.shiphave [i]) {

				int lv_ = Singleton <DataManager>.Instance.gameData.shiplv [i];
				result_ += (int)DataBaseScript.instance.GetMshipData_With_Lv (i, lv_) [0];
			}
		}
		return result_;
	}

	/// <summary>
	/// The base critical chance is 5. Research adds planet 31 (1 per level) and planets 51 and 81
	/// (0.5 per level) without truncation. For example, level 3 in 31 and 51 gives 5 + 3 + 1.5 =
	/// 9.5.
	/// </summary>
	public float Get_Cri_Persent_All()
	{
		float cri_=0f;
		float default_cri_ = 5.0f;
		float resource_cri_ = GetPlanetData(31)+GetPlanetData(51)+GetPlanetData(81);

		cri_ = default_cri_ + resource_cri_;

		return cri_;
	}

	/// <summary>
	/// The base critical damage is 50. Research adds four planets, summed as floats and truncated
	/// once. For example, planet 32 at level 4 (20) plus planet 52 at level 5 (10) gives 80.
	/// </summary>
	public int Get_Cri_Damage_All()
	{
		int result_=0;
		int default_=50;
		int resource_ = (int)(GetPlanetData (32)+GetPlanetData (52)+GetPlanetData (54)+GetPlanetData(82));
		result_ = default_ + resource_;
		return result_;
	}

	/// <summary>
	/// Takes the current mothership's ITEM_FIRERATE field, truncated to int, as the attack speed
	/// percent that the DPS totals add to the damage percent.
	/// </summary>
	public int Get_Attack_Speed_Persent_All()
	{
		int result_=0;
		int index_ = Singleton <DataManager> .Instance.gameData.NowMShip;
		result_ = (int)DataTableManager.Instance.refMship [index_].ITEM_FIRERATE;
		return result_;
	}
	/// <summary>
	/// Scales by 1 + percent / 100. For example, 200 damage with a 50% total gives 200 + 100 = 300.
	/// </summary>
	public double Get_Dam_Plus_Persent(double default_dam_)
	{
		double result_=0;
		int persent = Get_Dam_Persent_All();
		result_ = default_dam_ + default_dam_*persent/100.0f;
		return result_;
	}
	#endregion

	#region tp 적용
	/// <summary>
	/// The turret point cap is the current mothership's ITEM_TP plus the research bonus from
	/// planets 3, 33 and 83. Each bonus is truncated separately.
	/// </summary>
	public int Get_Turret_Point_Max_Now()
	{
		int tp_ = 0;
		int index_ = Singleton <DataManager> .Instance.gameData.NowMShip;
		int default_=DataTableManager.Instance.refMship[index_].ITEM_TP;
		int resource_ = Get_TP_by_reserch ();

		tp_ = default_ +resource_;

		return tp_;
	}

	public int Get_TP_by_reserch()
	{
		int tp_ = 0;

		tp_ = (int)GetPlanetData (3)+
			(int)GetPlanetData (33)+
			(int)GetPlanetData (83);
		return tp_;
	}

	/// <summary>
	/// Counts the ITEM_TP of every turret and item slot 1 to 99 whose on/off flag is set. It checks
	/// only the on/off flag, not the have flag that Get_Dps_Turret also requires. The on/off arrays
	/// and reference tables must have at least 100 entries.
	/// </summary>
	public int Get_Turret_Point_Now()
	{
		int tp_now_=0;

		int tp_turret_=0;
		int tp_item_=0;
		for (int i = 1; i < 100; i++) {

			if (Singleton <DataManager>.Instance.gameData.turret_onoff [i]) {

				tp_turret_ += DataTableManager.Instance.refTurret [i].ITEM_TP;
			}
		}

		for (int j = 1; j < 100; j++) {

			if (Singleton <DataManager>.Instance.gameData.Item_onoff [j]) {

				tp_item_ += DataTableManager.Instance.refItem [j].ITEM_TP;

			}
		}


		tp_now_ = tp_turret_+tp_item_;
		return tp_now_;
	}	
	#endregion

	#region lp 적용
	/// <summary>
	/// The leader point cap mirrors the turret point cap: the mothership's ITEM_LP plus planets 4,
	/// 34 and 84.
	/// </summary>
	public int Get_Leader_Point_Max_Now()
	{
		int lp_ = 0;
		int index_ = Singleton <DataManager> .Instance.gameData.NowMShip;
		int default_=DataTableManager.Instance.refMship[index_].ITEM_LP;
		int resource_ = Get_LP_by_reserch ();

		lp_ = default_ +resource_;

		return lp_;
	}
	public int Get_LP_by_reserch()
	{
		int lp_ = 0;

		lp_ = (int)GetPlanetData (4)+
			(int)GetPlanetData (34)+
			(int)GetPlanetData (84);

		return lp_;
	}
	/// <summary>
	/// Leader points in use add up the ITEM_TP column of refFship for every fleet ship slot 1 to 99
	/// whose on/off flag is set.
	/// </summary>
	public int Get_Leader_Point_Now()
	{
		int lp_now_=0;

		int lp_fship_=0;

		for (int i = 1; i < 100; i++) {

			if (Singleton <DataManager>.Instance.gameData.fship_onoff [i]) {

				lp_fship_ += DataTableManager.Instance.refFship [i].ITEM_TP;
			}
		}

		lp_now_ = lp_fship_;
		return lp_now_;
	}	
	#endregion

	#region 재료로 

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 10000. The
	/// cumulative bands give these chances: 1–100 → 5 stars (1%), 101–400 → 4 (3%), 401–1100 → 3
	/// (7%), 1101–2600 → 2 (15%), and the rest → 1 (74%).
	/// </summary>
	public int Draw_Ship_Star_By_Material()
	{

		int result_=1;

		int Temp_Rnd=Random.Range(1, 10001);
		int Star_Rate_=0;
		int Star2_Rate_=1500;
		int Star3_Rate_= 700;
		int Star4_Rate_= 300;
		int Star5_Rate_= 100;
		if (Temp_Rnd <= Star5_Rate_) {
			result_ = 5;
		} else if (Star5_Rate_< Temp_Rnd && Temp_Rnd <= Star5_Rate_+Star4_Rate_) {
			result_ = 4;
		} else if (Star5_Rate_+  Star4_Rate_< Temp_Rnd && Temp_Rnd <= Star5_Rate_+Star4_Rate_+Star3_Rate_) {
			result_ = 3;
		} else if (Star5_Rate_+  Star4_Rate_+Star3_Rate_ < Temp_Rnd && Temp_Rnd <= Star5_Rate_+Star4_Rate_+Star3_Rate_+Star2_Rate_) {
			result_ = 2;
		} else {
			result_ = 1;

		}

		return result_;
	}




	/// <summary>
	/// Samples mothership indices 1 to MSHIP_MAX_NUM until one's ITEM_STAR equals star_ship_. After
	/// 10000 misses it stops and returns index 1, which is also the result whenever no ship has
	/// that star.
	/// </summary>
	public int Draw_Ship_By_Star(int star_ship_)
	{
		int result_ = 1;

		int rnd_=1;

		int loop_ = 10000;
		bool test_ = true;

		while (test_)
		{
			rnd_ = Random.Range(1, MSHIP_MAX_NUM + 1);

			if (star_ship_ == DataTableManager.Instance.refMship[rnd_].ITEM_STAR)
			{
				result_ = rnd_;
				test_ = false;
			}
			else
			{
				loop_--;

				if (loop_ <= 0)
				{
					test_ = false;
				}
			}
		}
		return result_;
	}

	#endregion



	#region 스킬 적용
	/// <summary>
	/// Sets the base cooldown per skill: 1 → 1700, 2 → 1500, 3 → 2000, 4 → 4, and any other index →
	/// 1000.
	/// </summary>
	public int Get_Data_Skill_Coldtime_Default(int skill_index_)
	{
		int result_=1000;
		switch(skill_index_) {
		case 1:
			result_ =1700;
			break;
		case 2:
			result_ =1500;
			break;
		case 3:
			result_ =2000;
			break;
		case 4:
			result_ = 4;
			break;

		default:
			break;

		} 


		return result_;
	}

	/// <summary>
	/// Subtracts the effect percent of skill slot 3, 5, 7 or 10 using integer math. For example,
	/// slot 3 at level 10 (effect 10) turns 1700 into 1700 − 170 = 1530. For skill 4, a default of
	/// 4 with effect 10 stays at 4, because 40 / 100 truncates to 0. Indices outside 1–4 return 0.
	/// </summary>
	public int Get_Data_Skill_Coldtime_Now(int skill_index_)
	{
		int result_ = 0;

		int default_time_= Get_Data_Skill_Coldtime_Default (skill_index_);

		switch(skill_index_) {
		case 1:
			result_ = default_time_-(default_time_* (GetSkillPrice(3)[1] )/100);
			break;
		case 2:
			result_ = default_time_-(default_time_* (GetSkillPrice(5)[1] )/100);
			break;
		case 3:
			result_ = default_time_-(default_time_* (GetSkillPrice(7)[1] )/100);
			break;
		case 4:
			result_ = default_time_-(default_time_* (GetSkillPrice(10)[1] )/100);
			break;
		default:
			break;

		} 

		return result_;
	}

	/// <summary>
	/// Skills 1 and 2 have a fixed base of 10. Skills 3 and 4 are derived from the current turret
	/// DPS with bonuses, at ×10 and ×1. For any other index the base stays 10.
	/// </summary>
	public double Get_Data_Skill_Duration_Default(int skill_index_)
	{
		double result_=10;
		switch(skill_index_) {
		case 1:
			result_ = 10;
			break;
		case 2:
			result_ = 10;
			break;
		case 3:
			result_ = Get_Data_Dps_Turret_With_Added_Persent()*10;
			break;
		case 4:
			result_ = Get_Data_Dps_Turret_With_Added_Persent();
			break;
		default:
			break;

		} 
		return result_;
	}	public double Get_Data_Skill_Duration_Now(int skill_index_)
	{
		double result_ = 0;
		// Get_Data_Skill_Duration_Now lengthens the default by the effect percent of slot 2, 4, 6
		// or 8 in double math. For example, 10 with slot 2 at level 5 (effect 10) gives 11.
		// Indices outside 1–4 return 0.
		double default_time_= Get_Data_Skill_Duration_Default (skill_index_);
		switch(skill_index_) {
		case 1:
			result_ = default_time_+(default_time_* (GetSkillPrice(2)[1] )/100);
			break;
		case 2:
			result_ = default_time_+(default_time_* (GetSkillPrice(4)[1] )/100);
			break;
		case 3:
			result_ = default_time_+(default_time_* (GetSkillPrice(6)[1] )/100);
			break;
		case 4:
			result_ = default_time_+(default_time_* (GetSkillPrice(8)[1] )/100);
			break;
		default:
			break;

		} 

		return result_;
	}

	/// <summary>
	/// The base attack speed is 200. The current value adds the slot 1 effect percent, which is 4
	/// per level. For example, level 5 gives 200 + 200 × 20 / 100 = 240.
	/// </summary>
	public int Get_Data_Skill_AttackSpeed_Default()
	{
		int result_=200;


		return result_;
	}	
	public int Get_Data_Skill_AttackSpeed_Now()
	{
		int result_ = 0;

		int default_speed_= Get_Data_Skill_AttackSpeed_Default ();


		result_ = default_speed_+(default_speed_* (GetSkillPrice(1)[1] )/100);

		return result_;
	}

	/// <summary>
	/// Skills 1–3 get 100 and anything else gets 50. The Now variant returns the same value for 1–3
	/// but 0 for other indices, because its switch has no default assignment.
	/// </summary>
	public int Get_Data_Skill_Item_Plus_Default(int skill_index_)
	{
		int result_=50;
		switch(skill_index_) {
		case 1:
			result_ =100;
			break;
		case 2:
			result_ =100;
			break;
		case 3:
			result_ =100;
			break;

		default:
			break;

		} 


		return result_;
	}


	public int Get_Data_Skill_Item_Plus_Now(int skill_index_)
	{
		int result_ = 0;

		int default_plus_= Get_Data_Skill_Item_Plus_Default (skill_index_);
		switch(skill_index_) {
		case 1:
			result_ = default_plus_;
			break;
		case 2:
			result_ = default_plus_;
			break;
		case 3:
			result_ = default_plus_;
			break;
		default:
			break;

		} 
		return result_;
	}
	#endregion

	#region 맥스 레벨 가져오기
	/// <summary>
	/// Fixed level caps: 200 for turrets and special turrets, 20 for motherships.
	/// </summary>
	public int Get_Turret_MaxLv()
	{
		int result_ = 200;
		return result_;
	}
	#endregion
	#region 터렛 특수
	public int Get_Turret_Sp_MaxLv()
	{
		int result_ = 200;
		return result_;
	}

	#endregion


	#region 선대 맥스레벨 
	public int Get_Mship_MaxLv()
	{
		int result_ = 20;
		return result_;
	}
	#endregion

	#region 터렛 해금 체크
	/// <summary>
	/// Unlock type 0 means the turret is always available. For any nonzero type, ITEM_UNLOCK_VALUE
	/// is compared with the player level, even though Get_String_Unlock reads types 1–4 as indices
	/// into other tables.
	/// </summary>
	public bool CheckTurretActive(int tr_num_)
	{
		bool result_ = false;
		result_ = true;	



		int lock_type_ = DataTableManager.Instance.refTurret [tr_num_].ITEM_UNLOCK_INDEX;
		if (lock_type_ != 0) 
		{
			int value_ = DataTableManager.Instance.refTurret [tr_num_].ITEM_UNLOCK_VALUE;
			if (Singleton <DataManager>.Instance.gameData.playerLevel>=value_) 
			{
				result_ = true ;
			}
			else
			{
				result_ = false ;
			}
		} 
		else 
		{
			result_ = true ;
		}

		return result_;
	}
	#endregion

	/// <summary>
	/// Returns the table buy price and the upgrade cost for the current level. The tiered curve
	/// gives, for example: level 10 → 550; level 11 → 50 × 11 × 5 = 2,750; level 55 → 50 × 55² =
	/// 151,250; level 95 → 50 × 95² × 50 = 22,562,500; level 200 → 200,000,000. A negative level
	/// falls into the first tier.
	/// </summary>
	public int[] GetTurretPrice (int T_Num_)
	{

		int[] price_ = new int[2];

		int lv_ = Singleton <DataManager>.Instance.gameData.turretlv [T_Num_];

		int common_gab_ = 50;

		int point_price_ = DataTableManager.Instance.refTurret [T_Num_].ITEM_BUYPRICE;
		int result_=0;

		if (lv_ <= 10) {
			result_ = common_gab_ + (common_gab_ * lv_);
		} else if (10 < lv_ && lv_ <= 20) {
			result_ = common_gab_ * lv_*5;
		} else if (20 < lv_ && lv_ <= 30) {
			result_ = common_gab_ * lv_*10;
		} else if (30 < lv_ && lv_ <= 40) {
			result_ = common_gab_ * lv_*25;
		} else if (40 < lv_ && lv_ <= 50) {
			result_ = common_gab_ * lv_*50;
		} else if (50 < lv_ && lv_ <= 60) {
			result_ = common_gab_ * lv_*lv_;
		} else if (60 < lv_ && lv_ <= 70) {
			result_ = common_gab_ * lv_*lv_*5;
		} else if (70 < lv_ && lv_ <= 80) {
			result_ = common_gab_ * lv_*lv_*10;
		} else if (80 < lv_ && lv_ <= 90) {
			result_ = common_gab_ * lv_*lv_*25;
		} else if (90 < lv_ && lv_ <= 100) {
			result_ = common_gab_ * lv_*lv_*50;
		} else {
			result_ = common_gab_ * lv_*lv_*100;

		}

		// Applies the discount in float math and truncates. For example, 2,750 at 25% subtracts
		// (int)687.5 = 687, giving 2,063.
		int price_down_=result_ - (int)(result_*0.01f *  Get_Upgrade_Turret_Pricedown_Persent_All());

		price_[0] = point_price_;
		price_[1] = price_down_;

		return price_;
	}


	/// <summary>
	/// Returns the turret's display name and its unlock-requirement text from Get_String_Unlock.
	/// </summary>
	public string[] GetTurretStringData(int T_Num_)
	{
		string[] dataText_ = new string[2];

		string name_ = DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refTurret [T_Num_].ITEM_NAME_INT);
		string unlock_ = Get_String_Unlock (DataTableManager.Instance.refTurret [T_Num_].ITEM_UNLOCK_INDEX,DataTableManager.Instance.refTurret [T_Num_].ITEM_UNLOCK_VALUE);

		dataText_ [0] = "" + name_;
		dataText_ [1] = "" + unlock_;

		return dataText_;
	}

	/// <summary>
	/// Type 0 returns the literal "none". Types 1–4 look up the display name of row val_ in the
	/// turret, fleet ship, mothership or item table. Type 5 shows "LV." followed by the value. Any
	/// other type returns an empty string.
	/// </summary>
	public string Get_String_Unlock(int type_index,int val_)
	{
		string result_ = string.Empty;



		switch (type_index) {
		case 0:
			result_ = "none";


			break;
		case 1:
			result_ = "" + DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refTurret [val_].ITEM_NAME_INT);
			break;
		case 2:
			result_ = "" + DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refFship [val_].ITEM_NAME_INT);
			break;
		case 3:
			result_ = "" + DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refMship [val_].ITEM_NAME_INT);
			break;
		case 4:
			result_ = "" + DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refItem [val_].ITEM_NAME_INT);
			break;
		case 5:
			result_ = "LV." + val_;
			break;
		default:
			break;
		}

		return result_;
	}

	/// <summary>
	/// Looks up the saved level and delegates to GetTurretData_With_Lv, which runs once for each
	/// element.
	/// </summary>
	public float[] GetTurretData(int T_Num_)
	{
		float[] data_ = new float[2];
		int lv_ = Singleton <DataManager>.Instance.gameData.turretlv [T_Num_];
		int dam_ = DataTableManager.Instance.refTurret [T_Num_].ITEM_DAMAGE;

		data_ [0] = GetTurretData_With_Lv(T_Num_,lv_)[0];
		data_ [1] = GetTurretData_With_Lv(T_Num_,lv_)[1];

		return data_;
	}
	/// <summary>
	/// Each level adds 20% of base damage, truncated; fire rate stays at the table value. For
	/// example, base 30 at level 7 gives 30 + 42 = 72.
	/// </summary>
	public float[] GetTurretData_With_Lv(int T_Num_,int T_Lv_)
	{
		float[] data_ = new float[2];

		int lv_ = T_Lv_;
		int dam_ = DataTableManager.Instance.refTurret [T_Num_].ITEM_DAMAGE;

		data_ [0] = dam_ + (int)(dam_*0.2f*lv_);
		data_ [1] = DataTableManager.Instance.refTurret [T_Num_].ITEM_FIRERATE;

		return data_;
	}	
	/// <summary>
	/// Uses the same rule as CheckTurretActive: for any nonzero unlock type, the player level must
	/// reach ITEM_UNLOCK_VALUE.
	/// </summary>
	public bool CheckItemActive(int item_num_)
	{
		bool result_ = false;
		result_ = true;	



		int lock_type_ = DataTableManager.Instance.refItem [item_num_].ITEM_UNLOCK_INDEX;
		if (lock_type_ != 0) 
		{
			int value_ = DataTableManager.Instance.refItem [item_num_].ITEM_UNLOCK_VALUE;
			if (Singleton <DataManager>.Instance.gameData.playerLevel >= value_) 
			{
				result_ = true;
			}
			else
			{
				result_ = false;
			}
		} 
		else 
		{
			result_ = true;
		}

		return result_;
	}


	/// <summary>
	/// Uses the same tiered curve as turrets. The starting 10 is always overwritten because the
	/// tiers cover every level. The discount is planet 1's turret percent, applied with integer
	/// math. For example, 2,750 at 25% gives 2,750 − 687 = 2,063.
	/// </summary>
	public int[] GetItemPrice(int T_Num_)
	{
		int[] price_ = new int[2];

		int lv_ = Singleton <DataManager>.Instance.gameData.Item_Lv [T_Num_];


		int common_gab_ = 50;

		int point_price_ = DataTableManager.Instance.refItem [T_Num_].ITEM_BUYPRICE;
		int result_=10;

		if (lv_ <= 10) {
			result_ = common_gab_ + (common_gab_ * lv_);
		} else if (10 < lv_ && lv_ <= 20) {
			result_ = common_gab_ * lv_*5;
		} else if (20 < lv_ && lv_ <= 30) {
			result_ = common_gab_ * lv_*10;
		} else if (30 < lv_ && lv_ <= 40) {
			result_ = common_gab_ * lv_*25;
		} else if (40 < lv_ && lv_ <= 50) {
			result_ = common_gab_ * lv_*50;
		} else if (50 < lv_ && lv_ <= 60) {
			result_ = common_gab_ * lv_*lv_;
		} else if (60 < lv_ && lv_ <= 70) {
			result_ = common_gab_ * lv_*lv_*5;
		} else if (70 < lv_ && lv_ <= 80) {
			result_ = common_gab_ * lv_*lv_*10;
		} else if (80 < lv_ && lv_ <= 90) {
			result_ = common_gab_ * lv_*lv_*25;
		} else if (90 < lv_ && lv_ <= 100) {
			result_ = common_gab_ * lv_*lv_*50;
		} else {
			result_ = common_gab_ * lv_*lv_*100;

		}

		int price_down_=result_ - result_ * Get_Upgrade_Turret_Pricedown_Persent_All() / 100;

		price_[0] = point_price_;
		price_[1] = price_down_;

		return price_;
	}


	public string[] GetItemStringData(int T_Num_)
	{
		string[] dataText_ = new string[2];

		string name_ = DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refItem [T_Num_].ITEM_NAME_INT);
		string unlock_ = Get_String_Unlock ( DataTableManager.Instance.refItem [T_Num_].ITEM_UNLOCK_INDEX,DataTableManager.Instance.refItem [T_Num_].ITEM_UNLOCK_VALUE);

		dataText_ [0] = "" + name_;
		dataText_ [1] = "" + unlock_;

		return dataText_;
	}

	/// <summary>
	/// Looks up the saved item level and delegates to GetItemData_With_Lv.
	/// </summary>
	public float[] GetItemData(int T_Num_)
	{
		float[] data_ = new float[2];
		int lv_ = Singleton <DataManager>.Instance.gameData.Item_Lv [T_Num_];
		int dam_ = DataTableManager.Instance.refItem [T_Num_].ITEM_DAMAGE;

		data_ [0] = GetItemData_With_Lv(T_Num_,lv_)[0];
		data_ [1] = GetItemData_With_Lv(T_Num_,lv_)[1];

		return data_;
	}



	/// <summary>
	/// Items gain 10% of base damage per level instead of the turrets' 20%. For example, base 30 at
	/// level 7 gives 30 + 21 = 51.
	/// </summary>
	public float[] GetItemData_With_Lv(int T_Num_,int T_Lv_)
	{
		float[] data_ = new float[2];

		int lv_ = T_Lv_;
		int dam_ = DataTableManager.Instance.refItem [T_Num_].ITEM_DAMAGE;

		data_ [0] = dam_ + (int)(dam_*0.1f*lv_);
		data_ [1] = DataTableManager.Instance.refItem [T_Num_].ITEM_FIRERATE;

		return data_;
	}
	/// <summary>
	/// Uses the player-level rule shared with turrets and items.
	/// </summary>
	public bool CheckFshipActive(int fs_num_)
	{
		bool result_ = false;
		result_ = true;	



		int lock_type_ = DataTableManager.Instance.refFship [fs_num_].ITEM_UNLOCK_INDEX;
		if (lock_type_ != 0) 
		{
			int value_ = DataTableManager.Instance.refFship [fs_num_].ITEM_UNLOCK_VALUE;
			if (Singleton <DataManager>.Instance.gameData.playerLevel >= value_) 
			{
				result_ = true;
			}
			else
			{
				result_ = false;
			}
		} 
		else 
		{
			result_ = true;
		}

		return result_;
	}


	/// <summary>
	/// Uses the same tiered curve, but the integer discount comes from planet 2, the fleet discount
	/// research.
	/// </summary>
	public int[] GetFshipPrice (int T_Num_)
	{

		int[] price_ = new int[2];

		int lv_ = Singleton <DataManager>.Instance.gameData.fshiplv [T_Num_];

		int common_gab_ = 50;

		int point_price_ = DataTableManager.Instance.refFship [T_Num_].ITEM_BUYPRICE;
		int result_=0;

		if (lv_ <= 10) {
			result_ = common_gab_ + (common_gab_ * lv_);
		} else if (10 < lv_ && lv_ <= 20) {
			result_ = common_gab_ * lv_*5;
		} else if (20 < lv_ && lv_ <= 30) {
			result_ = common_gab_ * lv_*10;
		} else if (30 < lv_ && lv_ <= 40) {
			result_ = common_gab_ * lv_*25;
		} else if (40 < lv_ && lv_ <= 50) {
			result_ = common_gab_ * lv_*50;
		} else if (50 < lv_ && lv_ <= 60) {
			result_ = common_gab_ * lv_*lv_;
		} else if (60 < lv_ && lv_ <= 70) {
			result_ = common_gab_ * lv_*lv_*5;
		} else if (70 < lv_ && lv_ <= 80) {
			result_ = common_gab_ * lv_*lv_*10;
		} else if (80 < lv_ && lv_ <= 90) {
			result_ = common_gab_ * lv_*lv_*25;
		} else if (90 < lv_ && lv_ <= 100) {
			result_ = common_gab_ * lv_*lv_*50;
		} else {
			result_ = common_gab_ * lv_*lv_*100;

		}

		int price_down_=result_ - result_ * Get_Upgrade_Fship_Pricedown_Persent_All() / 100;

		price_[0] = point_price_;
		price_[1] = price_down_;

		return price_;
	}


	public string[] GetFshipStringData(int T_Num_)
	{
		string[] dataText_ = new string[2];

		string name_ = DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refFship [T_Num_].ITEM_NAME_INT);
		string unlock_ = Get_String_Unlock ( DataTableManager.Instance.refFship [T_Num_].ITEM_UNLOCK_INDEX,DataTableManager.Instance.refFship [T_Num_].ITEM_UNLOCK_VALUE);

		dataText_ [0] = "" + name_;
		dataText_ [1] = "" + unlock_;

		return dataText_;
	}

	public float[] GetFshipData(int T_Num_)
	{
		float[] data_ = new float[2];
		int lv_ = Singleton <DataManager>.Instance.gameData.fshiplv [T_Num_];
		int dam_ = DataTableManager.Instance.refFship [T_Num_].ITEM_DAMAGE;

		data_ [0] = GetFshipData_With_Lv(T_Num_,lv_)[0];
		data_ [1] = GetFshipData_With_Lv(T_Num_,lv_)[1];

		return data_;
	}
	/// <summary>
	/// Fleet ships gain 10% of base damage per level, truncated; fire rate stays at the table
	/// value.
	/// </summary>
	public float[] GetFshipData_With_Lv(int T_Num_,int T_Lv_)
	{
		float[] data_ = new float[2];

		int lv_ = T_Lv_;
		int dam_ = DataTableManager.Instance.refFship [T_Num_].ITEM_DAMAGE;

		data_ [0] = dam_ + (int)(dam_*0.1f*lv_);
		data_ [1] = DataTableManager.Instance.refFship [T_Num_].ITEM_FIRERATE;

		return data_;
	}
	/// <summary>
	/// Unlike the other checks, a nonzero unlock type requires owning the mothership whose index is
	/// ITEM_UNLOCK_VALUE.
	/// </summary>
	public bool CheckMshipActive(int ms_num_)
	{
		bool result_ = false;
		result_ = true;	

		int lock_type_ = DataTableManager.Instance.refMship [ms_num_].ITEM_UNLOCK_INDEX;
		if (lock_type_ != 0) 
		{
			int value_ = DataTableManager.Instance.refMship [ms_num_].ITEM_UNLOCK_VALUE;
			if (Singleton <DataManager>.Instance.gameData.shiphave [value_]) 
			{
				result_ = true;
			}
			else
			{
				result_ = false;
			}
		} 
		else 
		{
			result_ = true;
		}


		return result_;
	}


	/// <summary>
	/// The upgrade cost grows with the square of the level: gold × (1 + lv²). For example, 100 gold
	/// at level 3 costs 1,000. Element 0 is the table buy price.
	/// </summary>
	public int[] GetMshipPrice(int T_Num_)
	{

		int[] price_ = new int[2];

		int lv_ = Singleton <DataManager>.Instance.gameData.shiplv [T_Num_];

		int gold_price_ = DataTableManager.Instance.refMship [T_Num_].ITEM_UPGRADEPRICE;
		int point_price_ = DataTableManager.Instance.refMship [T_Num_].ITEM_BUYPRICE;

		int result_ = gold_price_ +(gold_price_*lv_*lv_);

		price_ [0] = point_price_;
		price_ [1] = result_;

		return price_;

	}


	public string[] GetMshipStringData(int T_Num_)
	{
		string[] dataText_ = new string[2];

		string name_ = DataTableManager.Instance.Get_Name_textData(DataTableManager.Instance.refMship [T_Num_].ITEM_NAME_INT);
		string unlock_ = Get_String_Unlock ( DataTableManager.Instance.refMship [T_Num_].ITEM_UNLOCK_INDEX,DataTableManager.Instance.refMship [T_Num_].ITEM_UNLOCK_VALUE);

		dataText_ [0] = "" + name_;
		dataText_ [1] = "" + unlock_;

		return dataText_;
	}

	public float[] GetMshipData(int T_Num_)
	{
		float[] data_ = new float[2];
		int lv_ = Singleton <DataManager>.Instance.gameData.shiplv [T_Num_];
		int dam_ = DataTableManager.Instance.refMship [T_Num_].ITEM_DAMAGE;

		data_ [0] = GetMshipData_With_Lv(T_Num_,lv_)[0];
		data_ [1] = GetMshipData_With_Lv(T_Num_,lv_)[1];

		return data_;
	}
	/// <summary>
	/// Applies 10% per level. Get_Dam_Mship_All also reads element 0 of this result as percentage
	/// points.
	/// </summary>
	public float[] GetMshipData_With_Lv(int T_Num_,int T_Lv_)
	{
		float[] data_ = new float[2];

		int lv_ = T_Lv_;
		int dam_ = DataTableManager.Instance.refMship [T_Num_].ITEM_DAMAGE;

		data_ [0] = dam_ + (int)(dam_*0.1f*lv_);
		data_ [1] = DataTableManager.Instance.refMship [T_Num_].ITEM_FIRERATE;

		return data_;
	}
	/// <summary>
	/// Indices other than 1–4 return an empty string.
	/// </summary>
	public string Get_Skill_Name(int Skill_numb_)
	{
		string result_ = string.Empty;
		switch (Skill_numb_)
		{
		case 1:
			result_ = ""+DataTableManager.Instance.GetLanguageData(193); //"소형 무기 공격 속도 증가";
			break;
		case 2:
			result_ = ""+DataTableManager.Instance.GetLanguageData(194); //"중형 타워 공격 속도 증가";
			break;
		case 3:
			result_ = ""+DataTableManager.Instance.GetLanguageData(195); //"대형 무기 공격 속도 증가";
			break;
		case 4:
			result_ = ""+DataTableManager.Instance.GetLanguageData(210); //"패시브 (특수 무기)";
			break;
		}
		return result_;
	}
	/// <summary>
	/// Shortens the current mothership's ITEM_SP_COLDTIME by the slot 10 effect (1% per level) in
	/// float math. For example, 20 at level 10 gives 18.
	/// </summary>
	public float Get_Skill_Passive_Coldtime()
	{
		float result_ = 10;
		int index_ = Singleton <DataManager> .Instance.gameData.NowMShip;

		float default_time_ = DataTableManager.Instance.refMship [index_].ITEM_SP_COLDTIME;
		result_ =default_time_-(default_time_* (GetSkillPrice(10)[1] )/100);
		return result_;
	}

	/// <summary>
	/// Raises the mothership's ITEM_SP_VAL by the slot 8 effect (4% per level) using integer math.
	/// For example, 150 at level 5 gives 150 + 30 = 180.
	/// </summary>
	public int Get_Skill_Passive_Damage_Persent()
	{
		int result_ = 100;
		int index_ = Singleton <DataManager> .Instance.gameData.NowMShip;
		int default_dam_ = DataTableManager.Instance.refMship [index_].ITEM_SP_VAL;

		result_ =default_dam_+(default_dam_* (GetSkillPrice(8)[1] )/100);
		return result_;
	}
	/// <summary>
	/// The scale factor is 1 plus the slot 9 effect as a fraction, so level 5 (effect 20) gives
	/// 1.2.
	/// </summary>
	public float Get_Skill_Passive_Size()
	{
		float result_ = 1;

		result_ = 1+GetSkillPrice (9) [1] * 0.01f;

		return result_;
	}
	/// <summary>
	/// Takes the turret DPS with bonuses and scales it by the passive damage percent, so 180 makes
	/// the hit 1.8 × DPS.
	/// </summary>
	public double Get_Skill_Passive_Damage_Now()
	{
		double result_ = 0;
		double data_dps_ = Get_Data_Dps_Turret_With_Added_Persent();
		result_ = data_dps_ * Get_Skill_Passive_Damage_Persent () / 100.0f;
		return result_;
	}


	/// <summary>
	/// Fixed learn costs: 1, 100, 300, and 0 for skill 4. Any other index also costs 0.
	/// </summary>
	public int Get_Price_Skill_Learn(int skill_numb_)
	{
		int result_ = 0;
		switch(skill_numb_) {


		case 1:
			result_ = 1;
			break;
		case 2:
			result_ = 100;
			break;
		case 3:
			result_ = 300;
			break;
		case 4:
			result_ = 0;
			break;
		default:
			break;

		}
		return result_;
	}

	/// <summary>
	/// Slots 1–10 pair a skill name entry with an effect description entry. Slot 0 returns the
	/// literal "null" strings. Any other slot returns an array whose two elements are null.
	/// </summary>
	public string[] GetSkillStringData(int T_Num_)
	{
		string[] dataText_ = new string[2];

		switch (T_Num_) {
		case 0:
			dataText_ [0] = "null";
			dataText_ [1] = "null";
			break;
		case 1:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(193);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(215) + "" ;
			break;
		case 2:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(193);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(216) + "" ;
			break;
		case 3:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(193);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(214) + "" ;
			break;
		case 4:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(194);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(216) + "" ;
			break;
		case 5:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(194);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(214) + "" ;
			break;
		case 6:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(195);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(212) + "" ;
			break;
		case 7:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(195);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(214) + "" ;
			break;
		case 8:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(210);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(212) + "" ;
			break;
		case 9:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(210);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(213) + "" ;
			break;
		case 10:
			dataText_ [0] = ""+DataTableManager.Instance.GetLanguageData(210);
			dataText_ [1] = DataTableManager.Instance.GetLanguageData(214) + "" ;
			break;


		}


		return dataText_;
	}

	/// <summary>
	/// Every slot 0–10 costs 50 + 50 × lv²; for example, level 4 costs 850. Only the effect per
	/// level differs by slot (5, 4, 2, 1, 2, 1, 4, 1, 4, 4, 1). A slot outside 0–10 returns {0, 0}.
	/// </summary>
	public int[] GetSkillPrice_By_Lv(int t_numb_,int t_lv_)
	{
		int[] price_ = new int[2];

		int lv_ = t_lv_;

		int default_value_ = 50; 


		switch (t_numb_) {
		case 0:
			price_ [0] = 50 + (default_value_*lv_*lv_);  
			price_ [1] = 5 * lv_;                        
			break;
		case 1:
			price_ [0] = 50 + (default_value_*lv_*lv_);  
			price_ [1] = 4 * lv_;                        
			break;
		case 2:
			price_ [0] = 50 + (default_value_*lv_*lv_);  
			price_ [1] = 2 * lv_;                        
			break;
		case 3:
			price_ [0] = 50+ (default_value_*lv_*lv_);    
			price_ [1] = 1 * lv_;                        
			break;
		case 4:
			price_ [0] = 50 + (default_value_*lv_*lv_); 
			price_ [1] = 2 * lv_;                        
			break;
		case 5:
			price_ [0] = 50 + (default_value_*lv_*lv_); 
			price_ [1] = 1 * lv_;                        
			break;
		case 6:
			price_ [0] =50+ (default_value_*lv_*lv_);    
			price_ [1] = 4 * lv_;                        
			break;
		case 7:
			price_ [0] = 50 + (default_value_*lv_*lv_); 
			price_ [1] = 1 * lv_;                        
			break;
		case 8:
			price_ [0] = 50 + (default_value_*lv_*lv_); 
			price_ [1] = 4 * lv_;                       
			break;
		case 9:
			price_ [0] = 50 + (default_value_*lv_*lv_);  
			price_ [1] = 4 * lv_;                        
			break;
		case 10:
			price_ [0] = 50 + (default_value_*lv_*lv_); 
			price_ [1] = 1 * lv_;                        
			break;
		}
		return price_;
	}
	/// <summary>
	/// Reads the saved level of the slot. The cooldown, duration and passive getters use only
	/// element 1, the effect percent.
	/// </summary>
	public int[] GetSkillPrice(int T_Num_)
	{
		int[] price_ = new int[2];

		int lv_ = Singleton <DataManager>.Instance.gameData.SkillLv [T_Num_];

		price_[0]=GetSkillPrice_By_Lv(T_Num_,lv_)[0];
		price_[1]=GetSkillPrice_By_Lv(T_Num_,lv_)[1];

		return price_;
	}

	/// <summary>
	/// The range branches give 25 for planets 30–49 and 50 for everything else. The overrides then
	/// apply afterwards, so planets 3, 4, 83 and 84 become 25, and the booster planets 36 and 37
	/// become 1 even though they sit in the 30–49 range.
	/// </summary>
	public int GetPlanet_Max_Lv(int planetnum_)
	{
		int max_lv_=0;

		if (planetnum_<30) 
		{
			max_lv_ = 50;
		} 
		else if (30 <= planetnum_ && planetnum_ < 50) 
		{
			max_lv_ = 25;
		}
		else if (50 <= planetnum_ && planetnum_ < 53) 
		{
			max_lv_ = 50;
		} 
		else if (53<=planetnum_ && planetnum_<80) 
		{
			max_lv_ = 50;
		} 
		else if (80 <= planetnum_ && planetnum_ < 100) 
		{
			max_lv_ = 50;
		} 
		else 
		{
			max_lv_ = 50;
		}



		if (planetnum_ == 3) {
			max_lv_ = 25;
		} 
		else if (planetnum_ == 4)
		{
			max_lv_ = 25;
		}
		else if (planetnum_ == 83)
		{
			max_lv_ = 25;
		}
		else if (planetnum_ == 84)
		{
			max_lv_ = 25;
		}
		else if (planetnum_ == 36) {
			max_lv_ = 1;
		} 
		else if (planetnum_ == 37)
		{
			max_lv_ = 1;
		}


		return max_lv_;
	}









	/// <summary>
	/// Returns a prefix and suffix for showing a bonus; the default is "+" and "%". Flat-count
	/// bonuses (points 3, 4, 33, 34, 83, 84 and boosters 36, 37) drop the "%". The two upgrade
	/// discounts, 1 and 2, show "-".
	/// </summary>
	public string[] GetPlanet_String_Forward_Back(int planetnum_)
	{
		string[] getstring_=new string[2];
		getstring_ [0] = "+";
		getstring_ [1] = "%";


		if (planetnum_ == 3) {
			getstring_ [0] = "+";
			getstring_ [1] = "";
		} 
		else if (planetnum_ == 4)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 33)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 34)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 83)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 84)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 1) {
			getstring_ [0] = "-";
			getstring_ [1] = "%";
		} 
		else if (planetnum_ == 2)
		{
			getstring_ [0] = "-";
			getstring_ [1] = "%";
		}
		else if (planetnum_ == 36) {
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}
		else if (planetnum_ == 37)
		{
			getstring_ [0] = "+";
			getstring_ [1] = "";
		}








		return getstring_;
	}



	/// <summary>
	/// Type 1 planets (30–49) cost 50 + 50 × lv. The other types use a tiered curve that overwrites
	/// the line above it. For example: level 9 → 500; level 10 → 10² × 5 = 500; level 19 → 1,805;
	/// level 20 → 10,000; level 45 → 45⁴ = 4,100,625; level 50 → 62,500,000.
	/// </summary>
	public int GetPlanetPrice(int planetnum_)
	{
		int price_=0;
		int lv_ = Singleton <DataManager>.Instance.gameData.UpgradeLv[planetnum_];

		if (GetPlanetType (planetnum_) == 1) {
			
			price_ = 50 +lv_*50;
		} else {
			price_ = 50 + lv_ * lv_ * 50;



			if (lv_ < 10) {
				price_ = 50 + lv_ * 50;
			} else if (10 <= lv_ && lv_ < 20) {
				price_ = lv_ * lv_ * 5;
			} else if (20 <= lv_ && lv_ < 30) {
				price_ = lv_ * lv_ * 25;
			} else if (30 <= lv_ && lv_ < 40) {
				price_ = lv_ * lv_ * lv_;
			} else if (40 <= lv_ && lv_ < 50) {
				price_ = lv_ * lv_ * lv_ * lv_;
			} else {
				price_ = lv_ * lv_ * lv_*lv_*10;
			}
		}
		// The booster planets ignore the level and have fixed prices of 250 and 300.
		if (planetnum_ == 36)
		{
			price_ = 250;
		}
		if (planetnum_ == 37)
		{
			price_ = 300;
		}



		return price_;
	}




	/// <summary>
	/// Maps index ranges to type numbers: below 30 → 0, 30–49 → 1, 50–52 → 3, 53–79 → 2, 80–99 → 4,
	/// and 100 or more → 0 again. Only type 1 is tested inside this class, in GetPlanetPrice.
	/// </summary>
	public int GetPlanetType(int planetnum_)
	{
		int type_=0;



		if(planetnum_<30)
		{
			type_ = 0;
		}
		else if(30<=planetnum_ && planetnum_<50)
		{
			type_ = 1;
		}

		else if(50<=planetnum_ && planetnum_<53)
		{
			type_ = 3;
		}

		else if(53<=planetnum_ && planetnum_<80)
		{
			type_ = 2;
		}
		else if(80 <= planetnum_ && planetnum_ <100)
		{
			type_ = 4;
		}
		else
		{
			type_ = 0;
		}




		return type_;
	}


	/// <summary>
	/// Gives the bonus for a planet index at a given level. Most entries are linear in the level;
	/// for example, planet 5 at level 10 gives 30 and planet 51 at level 3 gives 1.5. Any index
	/// without a case returns 0.
	/// </summary>
	public float GetPlanetData_By_Level(int planetnum_,int planet_lv_)
	{
		float getvalue_=0;

		int lv_ = planet_lv_;
		switch(planetnum_) { 





		case 0: //파워
			getvalue_ = 1*lv_;
			break;
		case 1: //터렛강화비용
			getvalue_ =lv_ * 0.5f;
			break;

		case 2: //함대 강화비용
			getvalue_ =lv_ * 0.5f;
			break;

		case 3: //tp증가
			getvalue_ =lv_ * 1f;
			break;
		case 4: //lp증가
			getvalue_ =lv_ * 1f;
			break;

		case 5://개체딜강화
			getvalue_ =lv_ * 3f;
			break;
		case 6://개체실버강화
			getvalue_ =lv_ * 2f;
			break;
		case 7://개체골드강화
			getvalue_ =lv_ * 2f;
			break;
		case 8://개체레드강화
			getvalue_ =lv_*2f;
			break;
		case 9://개체아이템강화
			getvalue_ =lv_ * 2f;
			break;





		case 30://팀터렛딜 강화
			getvalue_ =lv_ * 10f;
			break;
		case 31://치명타 확율 증가
			getvalue_ =lv_ * 1f;
			break;
		case 32://치명타 대미지 증가
			getvalue_ =lv_ * 5f;
			break;
		case 33://터렛tp증가
			getvalue_ =lv_ * 3f;
			break;
		case 34://함대lp증가
			getvalue_ =lv_ * 3f;
			break;
		case 35://총 드랍템확율 증강
			getvalue_ =lv_ * 10f;
			break;

		case 36://부스터 
			// The int products here still return a float. With max level 1 these add at most 1 to the
			// ticket counts.
			getvalue_ =lv_*1;
			break;
		case 37://부스터 
			getvalue_ =lv_*1;
			break;





		case 50://dps % 증강
			getvalue_ = lv_*3;
			break;
		case 51://치명타 확률 증강
			getvalue_ =lv_ * 0.5f;
			break;
		case 52://치명타 대미지 % 증강
			getvalue_ = lv_*2;
			break;
		case 53://행성함대 대미지 % 증강
			getvalue_ = lv_*3;
			break;
		case 54://행성함대 치명타 % 증강
			getvalue_ = lv_*2;
			break;

		case 80://종합 대미지 % 증강
			getvalue_ = lv_*3;
			break;
		case 81://종합 치명타 확률 증강
			getvalue_ =lv_ * 0.5f;
			break;
		case 82://종합 치명타 대미지 % 증강
			getvalue_ = lv_*2;
			break;
		case 83://터렛 tp증가
			getvalue_ = lv_*1;
			break;
		case 84://함대 lp증강
			getvalue_ = lv_*1;
			break;
		}

		return getvalue_;
	}


	/// <summary>
	/// Reads the saved UpgradeLv for the index, so that array must cover every index the getters
	/// pass in, up to 84.
	/// </summary>
	public float GetPlanetData(int planetnum_)
	{
		float getvalue_=0;

		int lv_ = Singleton <DataManager>.Instance.gameData.UpgradeLv[planetnum_];


		getvalue_ =GetPlanetData_By_Level (planetnum_, lv_);
		return getvalue_;
	}

	/// <summary>
	/// Computes a quadratic with a floor of 40, truncated. For example: 0 gives 40, 20 gives 10 +
	/// 40 = 50, and 100 gives 290.
	/// </summary>
	public int CalPlanet(int SpaceNum_)
	{
		int result_=0;

		result_ = (int)(0.025f*SpaceNum_ * SpaceNum_ + 40.0f);

		return result_;
	}
	#region Get_Data 기본 시스템 데이터 가져오기

	/// <summary>
	/// Scales total DPS by 1 + (damage percent + attack speed percent) / 100. For example, 1,000
	/// DPS with 50 + 20 gives 1,700.
	/// </summary>
	public double Get_Data_Dps_All_Added()
	{
		double result_ = 0;
		double default_ = GetDataAllDps ();
		int dam_ = Get_Dam_Persent_All () +Get_Attack_Speed_Persent_All();

		result_ = default_ + default_* dam_/100.0f;

		return result_;
	}

	/// <summary>
	/// Applies the same scaling to turret and item DPS only. The skill duration and passive damage
	/// getters use this value.
	/// </summary>
	public double Get_Data_Dps_Turret_With_Added_Persent()
	{
		double result_ = 0;
		double default_ = Get_Dps_Turret();
		int dam_ = Get_Dam_Persent_All () +Get_Attack_Speed_Persent_All();

		result_ = default_ + default_* dam_/100.0f;

		return result_;
	}

	/// <summary>
	/// Covers slots 1 to 99 that are both owned and switched on. Each one adds its leveled damage
	/// divided by its fire rate, truncated per slot. For example, 72 damage at fire rate 1.5 adds
	/// 48. Both arrays and tables must have at least 100 entries.
	/// </summary>
	public double Get_Dps_Turret()
	{
		double result_ = 0;
		double t_dps = 0;
		double i_dps = 0;

		for (int i = 1; i < 100; i++) {

			if (Singleton <DataManager>.Instance.gameData.turrethave [i] && Singleton <DataManager>.Instance.gameData.turret_onoff [i]) {
				t_dps = t_dps+((int)(DataBaseScript.instance.GetTurretData (i)[0]/DataBaseScript.instance.GetTurretData (i)[1]));
			}
		}
		for (int i = 1; i < 100; i++) {

			if (Singleton <DataManager>.Instance.gameData.Item_Have [i] && Singleton <DataManager>.Instance.gameData.Item_onoff [i]) {
				i_dps =i_dps+((int)(DataBaseScript.instance.GetItemData (i)[0]/DataBaseScript.instance.GetItemData (i)[1]));
			}
		}
		result_ = t_dps + i_dps;
		return result_;
	}
	/// <summary>
	/// Fleet ship DPS follows the same owned-and-on rule and the same per-slot truncation.
	/// </summary>
	public int Get_Dps_Fship()
	{
		int result_ = 0;
		int f_dps = 0;
		for (int i = 1; i < 100; i++) {

			if (Singleton <DataManager>.Instance.gameData.fshiphave [i] && Singleton <DataManager>.Instance.gameData.fship_onoff [i]) {
				f_dps = f_dps+((int)(DataBaseScript.instance.GetFshipData (i)[0]/DataBaseScript.instance.GetFshipData (i)[1]));
			}
		}

		result_ = f_dps;
		return result_;
	}	 
	/// <summary>
	/// Adds turret, item and fleet DPS; the mothership term stays 0.
	/// </summary>
	public double GetDataAllDps()
	{

		double result_ = 0;

		double t_dps = 0;
		int f_dps = 0;
		int m_dps = 0;

		t_dps = Get_Dps_Turret ();
		f_dps = Get_Dps_Fship ();

		result_ = t_dps+f_dps+m_dps;



		return result_;
	}
	#endregion



	#region 광고보상
	/// <summary>
	/// Ad rewards are fixed at 100. The two *_DPS variants below also return 100 whatever gemnum
	/// is.
	/// </summary>
	public int GetUnityadsSliver()
	{
		int num_=100;
		return num_;
	}
	public int GetUnityadsGold()
	{
		int num_=100;
		return num_;
	}

	public int GetSliver_DPS(int gemnum)
	{
		int num_ = 0;
		num_ = 100;
		return num_;
	}
	public int GetGold_Dps(int gemnum)
	{
		int num_ = 0;
		num_ = 100;
		return num_;
	}

	#endregion


	#region  경험치 

	/// <summary>
	/// HP is clamped to 100,000,000, then base experience is hp / 50. The player-level tier scales
	/// it: ≤10 ×2, 11–20 ×1, 21–30 ×0.1, 31–40 ×0.02, 41–50 ×0.01, 51–60 ×0.001, above 60 ×0.0001.
	/// The result has a floor of 1. For example, 5,000 HP gives base 100: 200 at level 5, 10 at
	/// level 25, and 1 at level 70.
	/// </summary>
	public int Get_Exp(double db_hp_)
	{

		int result_=0;

		int hp_ = 0;
		if (db_hp_ > 100000000)
		{
			hp_ = 100000000;
		}
		else
		{
			hp_ = (int)db_hp_;
		}

		int player_lv_=Singleton <DataManager>.Instance.gameData.playerLevel;

		int exp_rote_ = hp_/50;





		if (player_lv_ <= 10) {
			result_ = (int)(exp_rote_ * 2.0f);
		} else if (10 < player_lv_ && player_lv_ <= 20) {
			result_ = exp_rote_ * 1;
		} else if (20 < player_lv_ && player_lv_ <= 30) {
			result_ = (int)(exp_rote_ * 0.1);
		} else if (30 < player_lv_ && player_lv_ <= 40) {
			result_ = (int)(exp_rote_ * 0.02f);
		} else if (40 < player_lv_ && player_lv_ <= 50) {
			result_ = (int)(exp_rote_ * 0.01f);
		} else if (50 < player_lv_ && player_lv_ <= 60) {
			result_ = (int)(exp_rote_ * 0.001f);
		} else {
			result_ = (int)(exp_rote_ * 0.0001f);


		}

		if (result_ <= 0) {
			result_ = 1;
		}




		return result_;
	}

	/// <summary>
	/// Turns a fraction into a percent, truncated to two decimals. For example, 0.123456 → 1234 →
	/// 12.34.
	/// </summary>
	public float View_Persent_Exp(float getfloat_)
	{
		float result_=0;

		int getint_=(int)(getfloat_*10000);
		result_ = (getint_*0.01f);

		return result_;
	}

	/// <summary>
	/// Both branches format with "N2", which always shows two decimals with the current culture's
	/// separators. For example, 0.5 gives "50.00" in an English culture.
	/// </summary>
	public string View_Persent_Exp_String(float getfloat_)
	{
		string result_=string.Empty;

		float percent_=(getfloat_*100);
		if(percent_ == (int)percent_)
		{
			result_ = percent_.ToString("N2");
		}
		else
		{
			result_ = percent_.ToString("N2");
		}


		return result_;
	}

	#endregion
	#region 시간 
	/// <summary>
	/// Splits seconds into hours, minutes and seconds but prints only mm:ss, so whole hours are
	/// dropped. For example, 3725 gives "02:05". Zero or negative input prints "0:00".
	/// </summary>
	public string SecondToTime(int getsec)
	{
		string time, hour, minute, second;
		int t_b = getsec / 3600;
		int t_m = (getsec - (3600 * t_b)) / 60;
		int t_s = getsec - (t_b * 3600) - (t_m * 60);
		if (t_b < 10)
			hour = "0" + t_b;
		else
			hour = "" + t_b;

		if (t_m < 10)
			minute = "0" + t_m;
		else
			minute = "" + t_m;

		if (t_s < 10)
			second = "0" + t_s;
		else
			second = "" + t_s;

		if (getsec <= 0)
			time = "0:00";
		else
			time =  minute + ":" + second;
		return time;
	}

	/// <summary>
	/// Prints hh:mm:ss; for example, 3725 gives "01:02:05". 100 hours or more print three hour
	/// digits. Zero or negative input still prints "0:00".
	/// </summary>
	public string SecondToTime_3(int getsec)
	{
		string time, hour, minute, second;
		int t_b = getsec / 3600;
		int t_m = (getsec - (3600 * t_b)) / 60;
		int t_s = getsec - (t_b * 3600) - (t_m * 60);
		if (t_b < 10)
			hour = "0" + t_b;
		else
			hour = "" + t_b;

		if (t_m < 10)
			minute = "0" + t_m;
		else
			minute = "" + t_m;

		if (t_s < 10)
			second = "0" + t_s;
		else
			second = "" + t_s;

		if (getsec <= 0)
			time = "0:00";
		else
			time = hour+":" + minute + ":" + second;


		return time;
	}

	/// <summary>
	/// The "#,###" custom format prints nothing for zero and rounds fractions. For example,
	/// 1234567.8 gives "1,234,568" in an English culture. The zero check replaces the empty result
	/// with "0".
	/// </summary>
	public string Get_String_Number_Gold(double gold_numb_)
	{
		string result_=string.Empty;

		result_ = string.Format("{0:#,###}", gold_numb_);

		if (gold_numb_ == 0) {
			result_ = "0";
		} 


		return result_;
	}


	/// <summary>
	/// Maps star counts 1–5 to white, green, cyan, red and magenta; any other value stays white.
	/// </summary>
	public Color Get_Color_Star(int star_numb_)
	{
		Color result_= Color.white;


		switch (star_numb_) {
		case 1:
			result_ = Color.white;
			break;
		case 2:
			result_ = Color.green;
			break;
		case 3:
			result_ = Color.cyan;
			break;
		case 4:
			result_ = Color.red;
			break;
		case 5:
			result_ = Color.magenta;
			break;

		}


		return result_;
	}


	#endregion
}
