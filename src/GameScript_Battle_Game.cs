/*
 * Runs one battle scene. Awake publishes the component as the static instance, enables the
 * turrets, ships, items and mothership the saved data marks as owned and equipped, restores buff
 * timers and skill counters, and reads skill cooldowns. It then holds GameState at 4 for three
 * seconds. Each frame, Update advances the passive skill charge by elapsed time and redraws the
 * skill gauges and the player and boss HP bars. The three active skill counters grow one step per
 * Skill_Stream_Hit call; skill0 to skill3 spend a full counter and start coroutines that spawn
 * effects and set the Skill_1 and Skill_2 flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameScript_Battle_Game : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance of this component woke most recently.
    /// </summary>
    public static GameScript_Battle_Game instance;

    /// <summary>
    /// Play state is 0: Get_Damage and skill0 only act when it is 0, and WaitStart holds it at 4
    /// for the first three seconds.
    /// </summary>
    public int GameState = 0;
    public GameObject OB_BAR_PLAYERHP;
    public GameObject OB_BAR_BOSSHP;

    public UISlider UI_BAR_BOSS_HP;
    public UILabel Label_Boss_Hp;

    public UISlider UI_BAR_PLAYER_HP;
    public UILabel Label_Player_Hp;

    public int Hp = 10;
    public int MAX_Hp = 10;
    /// <summary>
    /// Recomputed every frame in SetUI_Bar as Hp divided by MAX_Hp.
    /// </summary>
    float player_hp_float = 1f;
    
    public double boss_Hp = 10;
    public double boss_MAX_Hp = 10;
    float boss_hp_float = 1f;
    public GameObject PlayerOb;
    public GameObject[] TurretOb;
    public GameObject[] ShipOb;
    public GameObject[] MShipOb;
  


    /// <summary>
    /// Index-matched with Lasttime_GI; Load_Data_Buff sets an entry true when its saved time is
    /// positive and nothing here sets it back to false.
    /// </summary>
    public bool[] GI_ACTIVE = new bool[4];
    float[] Lasttime_GI = new float[4];


    public GameObject[] OB_ITEM_ETC;


    public int Get_Silver = 0;
    public int Get_Redgem = 0;
    public int Get_Planet = 0;

    public int Get_Mship_Index = 0; // 몇개의 종류를 먹었는지
    public int Get_Mship_Numb = 0; // 몇개의 미사일을 주웠는지

    public int Get_Mship_0 = 0; // 몇개의 미사일을 주웠는지

    // 스킬
    public bool Skill_1 = false;
    public bool Skill_2 = false;

    public UISprite Sprite_Skill1;
    public UISprite Sprite_Skill2;
    public UISprite Sprite_Skill3;

    public UISlider Bar_SK_1;
    public UISlider Bar_SK_2;
    public UISlider Bar_SK_3;

    public UILabel Label_Skill1;
    public UILabel Label_Skill2;
    public UILabel Label_Skill3;

    //이펙트
    public GameObject EF_SKILLON_1;
    public GameObject EF_SKILLON_2;
    public GameObject EF_SKILLON_3;


    //지속도 쿨타임 등

    public float S0_CT;
    /// <summary>
    /// Passive charge in seconds: SetUI_Skill adds Time.deltaTime to it and clamps it at S0_CT.
    /// </summary>
    public float S0_CT_Stream;
    /// <summary>
    /// Makes ElectShot_Charged go out once per full charge; skill0 clears it when the charge is
    /// spent.
    /// </summary>
    public bool S0_Charged = false;
    public bool S0_Laser = false;

    public float S1_CT = 0;
    public float S2_CT = 0;
    public float S3_CT = 0;

    /// <summary>
    /// Active skill charge counted in calls to Skill_Stream_Hit rather than in seconds, restored
    /// from PlayerPrefs and compared with the S1_CT to S3_CT cooldowns.
    /// </summary>
    public float S1_CT_Stream = 0;
    public float S2_CT_Stream = 0;
    public float S3_CT_Stream = 0;

    public float S1_DR = 0;
    public float S2_DR = 0;
    public double S3_DAM = 0;

    /// <summary>
    /// The attack-speed value scaled by 0.01, so a stored 150 becomes 1.5.
    /// </summary>
    public float S1_FIRERATE = 0;

    public UISlider Bar_SK_0;
    public UISprite Sprite_Skill0;
    public UILabel Label_Skill0;

    /// <summary>
    /// Fill ratios from 0 to 1, one per skill, shared by the sprites and the sliders.
    /// </summary>
    float s0 = 0;
    float s1 = 0;
    float s2 = 0;
    float s3 = 0;

    public GameObject Skill_1_EF;

    public GameObject[] UI_OB_SKILL;

    /// <summary>
    /// Stays true from the start of SkillStream until it ends, including the 0.5 s lead-in before
    /// Skill_1 is set, so skill1 cannot launch a second run during that gap.
    /// </summary>
    bool Skill1_Bool = false;

    void Awake()
    {

        // The game-state code is written to DataBaseScript before anything else reads the saved
        // data.
        DataBaseScript.instance.STATE_GAME = 2;

        instance = this;
        // 스킬, 쿨타임 리셋
        FrameManager.instance.SetFrame();

        DataSettingTurretShip();

        Load_Data_Buff();

        Load_Data();

        DataSettingSkill();

        SetSkill_Check();

        // WaitForSeconds runs on scaled time, so resetting the scale keeps the coroutine delays
        // below at their nominal length.
        Time.timeScale = 1.0f;

        StartCoroutine("WaitStart");

    }
    /// <summary>
    /// Copies the four saved buff times; any value above zero marks that buff active.
    /// </summary>
    void Load_Data_Buff()
    {
        Lasttime_GI[0] = Singleton<DataManager>.Instance.gameData.LastTime_GI_1;
        Lasttime_GI[1] = Singleton<DataManager>.Instance.gameData.LastTime_GI_2;
        Lasttime_GI[2] = Singleton<DataManager>.Instance.gameData.LastTime_GI_3;
        Lasttime_GI[3] = Singleton<DataManager>.Instance.gameData.LastTime_GI_4;

        for(int i=0; i<Lasttime_GI.Length; i++)
        {
            if(Lasttime_GI[i] > 0)
            {
                GI_ACTIVE[i] = true;
            }
        }
    }
    /// <summary>
    /// Started by name from Awake; GameState 4 blocks Get_Damage and skill0 until the three seconds
    /// pass.
    /// </summary>
    IEnumerator WaitStart()
    {
        GameState = 4;
        yield return new WaitForSeconds(3.0f);
        GameState = 0;
    }
    /// <summary>
    /// The passive charge always starts empty, while the active counters resume from PlayerPrefs,
    /// where GetInt returns 0 for a missing key; HP restarts at 10 with the maximum equal to it.
    /// </summary>
    void Load_Data()
    {
        S0_CT_Stream = 0;


        S1_CT_Stream = PlayerPrefs.GetInt("skill_1_stream");
        S2_CT_Stream = PlayerPrefs.GetInt("skill_2_stream");
        S3_CT_Stream = PlayerPrefs.GetInt("skill_3_stream");

        Hp = 10;
        MAX_Hp = Hp;
    }

    void DataSettingTurretShip() // 터렛 수트 세팅해주기
    {
        // The loops over TurretOb, ShipOb and OB_ITEM_ETC start at index 1, so slot 0 of each is
        // left as the scene has it; a slot is only shown when the saved data marks it both owned
        // and equipped.
        for (int i = 1; i < TurretOb.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.turrethave[i]) // 가지고 있고
            {
                if (Singleton<DataManager>.Instance.gameData.turret_onoff[i]) // 착용하고 있다면
                {
                    TurretOb[i].SetActive(true);
                    // Two values from the turret table plus the level divided by 5 form the array
                    // the turret receives; RequireReceiver makes Unity log an error if no
                    // component handles the message.
                    float[] data = { DataBaseScript.instance.GetTurretData(i)[0], DataBaseScript.instance.GetTurretData(i)[1], Singleton<DataManager>.Instance.gameData.turretlv[i] / 5 };

                    TurretOb[i].SendMessage("SetTurretInput", data, SendMessageOptions.RequireReceiver);

                }
                else // 가지고 있지만 착용하지 않았다면
                {
                    TurretOb[i].SetActive(false);
                }
            }
            else
            {
                TurretOb[i].SetActive(false);
            }
        }
        for (int i = 1; i < ShipOb.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.fshiphave[i]) // 가지고 있고
            {
                if (Singleton<DataManager>.Instance.gameData.fship_onoff[i]) // 착용하고 있다면
                {
                    ShipOb[i].SetActive(true);
                    float[] data = { DataBaseScript.instance.GetFshipData(i)[0], DataBaseScript.instance.GetFshipData(i)[1], Singleton<DataManager>.Instance.gameData.fshiplv[i] / 5 };

                    // Ships receive the message SetTurretSetting, not SetTurretInput as turrets
                    // and items do.
                    ShipOb[i].SendMessage("SetTurretSetting", data, SendMessageOptions.RequireReceiver);


                }
                else // 가지고 있지만 착용하지 않았다면
                {
                    ShipOb[i].SetActive(false);
                }
            }
            else
            {
                ShipOb[i].SetActive(false);
            }
        }



        // Every mothership is hidden first so that only the one at NowMShip ends up active;
        // NowMShip must be a valid index into MShipOb.
        for (int i=0; i<MShipOb.Length; i++)
        {
            MShipOb[i].SetActive(false);
        }

        MShipOb[Singleton<DataManager>.Instance.gameData.NowMShip].SetActive(true);

        // etc = 재생성기, 아이템 흡혈, 지면 패시브
        for (int i=1; i<OB_ITEM_ETC.Length; i++)
        {
            if(Singleton<DataManager>.Instance.gameData.Item_Have[i])
            {
                if (Singleton<DataManager>.Instance.gameData.Item_onoff[i]) // 착용하고 있다면
                {
                    OB_ITEM_ETC[i].SetActive(true);
                    float[] data = { DataBaseScript.instance.GetItemData(i)[0], DataBaseScript.instance.GetItemData(i)[1], Singleton<DataManager>.Instance.gameData.Item_Lv[i] / 5 };

                    OB_ITEM_ETC[i].SendMessage("SetTurretInput", data, SendMessageOptions.RequireReceiver);
                }
                else // 가지고 있지만 착용하지 않았다면
                {
                    OB_ITEM_ETC[i].SetActive(false);
                }
            }
            else
            {
                OB_ITEM_ETC[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// S0_CT is compared against seconds of accumulated frame time, while S1_CT to S3_CT are
    /// compared against hit counts.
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
    /// Shows or hides four skill buttons from Skill_Bool, so UI_OB_SKILL needs at least four
    /// entries.
    /// </summary>
    void SetSkill_Check()
    {
        for(int i=0; i<4; i++)
        {
            if(Singleton<DataManager>.Instance.gameData.Skill_Bool[i])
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
    /// Each call moves every counter below its cooldown up by one and clamps a full one at the
    /// cooldown. Skills 1 and 2 do not charge while their flags are set; skill 3 always charges.
    /// Example: with S1_CT 20 and a count of 19, this call makes it 20 but leaves the effect off,
    /// and the next SetUI_Skill turns it on.
    /// </summary>
    public void Skill_Stream_Hit() // 쿨타임 지속. 흴박마다 공격 스킬 매번 넣어주기 skill_1,2,3
    {
        if (S1_CT_Stream < S1_CT)
        {
            if(!Skill_1)
                S1_CT_Stream+=1;
            EF_SKILLON_1.SetActive(false);
        }
        else
        {
            S1_CT_Stream = S1_CT;
            EF_SKILLON_1.SetActive(true);
        }
        if (S2_CT_Stream < S2_CT)
        {
            if(!Skill_2)
                S2_CT_Stream+=1;
            EF_SKILLON_2.SetActive(false);
        }
        else
        {
            S2_CT_Stream = S2_CT;
            EF_SKILLON_2.SetActive(true);
        }
        if (S3_CT_Stream < S3_CT)
        {
            S3_CT_Stream += 1;
            EF_SKILLON_3.SetActive(false);
        }
        else
        {
            S3_CT_Stream = S3_CT;
            EF_SKILLON_3.SetActive(true);
        }
    }
    void Start () {
        
	}
    public void Get_Damage(int g_dam_)
    {
        // Damage counts only in the play state; HP is clamped at 0 when it reaches or passes zero,
        // and that triggers game over and stops the music.
        if (GameState == 0)
        {
            Hp -= g_dam_;
            if (Hp <= 0)
            {
                Hp = 0;
                Game_Battle_UI.instance.Game_Over();
                InGameBgm_Battle.instance.OFFBGM();
            }
        }


    }
    public void get_sliver(int g_silver_)
    {
        // Adds a percentage bonus from planet data index 6, truncated to an int: 150 silver with a
        // value of 10 gives 150 + 15 = 165.
        int amount_ = g_silver_ + (int)(g_silver_ * 0.01f * DataBaseScript.instance.GetPlanetData(6));
        Get_Silver += amount_;
        InGameEFManager.instance.Play_Sound_Get_Item(0);
    }
    public void get_redgem(int g_rg_)
    {
        Get_Redgem += g_rg_;
        InGameEFManager.instance.Play_Sound_Get_Item(6);
    }
    public void get_planet(int g_pn_)
    {
        Get_Planet += g_pn_;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    public void get_mship(int index_)
    {
        // Counts missile pickups; the index argument does not affect the count.
        Get_Mship_Numb++;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    public void get_mship_0(int index_)
    {
        Get_Mship_0 += index_;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    // Update is called once per frame
    void Update () {
            // Besides redrawing the UI, SetUI_Skill advances the passive charge, so that charge
            // accrues once per rendered frame.
            SetUI_Skill();
            SetUI_Bar();
    }

    public void Open_Boss_UI()
    {
        OB_BAR_BOSSHP.SetActive(true);
    }
    public void Close_Boss_UI()
    {
        OB_BAR_BOSSHP.SetActive(false);
    }

    void SetUI_Bar()
    {
        // Boss values are refreshed only while a boss is up: mode 0 reads the planet boss, mode 1
        // the battle-royal boss, and any other mode keeps the previous values for the ratio.
        if(Mission_Manager.instance.BOSS_BOOL)
        {
            if (Mission_Manager.instance.MODE == 0) // PLANET
            {
                boss_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>().Hp;
                boss_MAX_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>().Max_Hp;
            }
            else if (Mission_Manager.instance.MODE == 1) // BATTLE ROYAL
            {
                boss_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_BR>().Hp;
                boss_MAX_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_BR>().Max_Hp;


            }
            // For example, 250 HP left of 1000 gives a bar value of 0.25.
            boss_hp_float = (float)boss_Hp / (float)boss_MAX_Hp;


            Label_Boss_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(boss_Hp) + " / " + DataBaseScript.instance.Get_String_Number_Gold(boss_MAX_Hp);
            UI_BAR_BOSS_HP.value = boss_hp_float;


        }

        // With MAX_Hp at 10, a 3-damage hit from full shows "7 / 10" and a bar value of 0.7.
        player_hp_float = (float)Hp / (float)MAX_Hp;

        Label_Player_Hp.text = Hp + " / " + MAX_Hp;
        UI_BAR_PLAYER_HP.value = player_hp_float;

        
        


    }

    public void GetItem_FX()
    {
        GameObject OB = Instantiate(InGameObManager.instance.ob_EF_2D[0],
        PlayerOb.transform.position, transform.rotation) as GameObject;
        // Parenting the effect to the player makes it follow the player's movement.
        OB.transform.parent = PlayerOb.transform;
    }
    void SetUI_Skill()
    {
        // Time-based charge: with S0_CT at 5, it fills after about 300 frames at 60 fps, and
        // ElectShot_Charged is sent only on the first full frame.
        if (S0_CT_Stream < S0_CT)
        {
            
            S0_CT_Stream += Time.deltaTime;
        }
        else
        {
            if(!S0_Charged)
            {
                PlayerOb.SendMessage("ElectShot_Charged", SendMessageOptions.DontRequireReceiver);
                S0_Charged = true;
            }
            S0_CT_Stream = S0_CT;
        }



        // Readiness effects are re-synced every frame, so they also follow counters changed by
        // skill spending or by loading.
        if(S1_CT_Stream < S1_CT)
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
        

        // The passive gauge shows a truncated percentage (0.456 shows as 45%), while the active
        // labels show raw counts such as "12 / 20".
        Label_Skill0.text = ((int)(s0 * 100)).ToString() + "%";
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

    public void skill0()
    {

        // Requires the play state and a full charge; the charge is reset before the coroutine
        // starts, so recharging begins during its 0.1 s delay.
        if (GameState == 0)
        {
            if (S0_CT <= S0_CT_Stream)
            {
                S0_CT_Stream = 0;
                S0_Charged = false;
                StartCoroutine("SkillStream0");
            }

        }
    }
    IEnumerator SkillStream0()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[1],
        PlayerOb.transform.position, transform.rotation);

        yield return new WaitForSeconds(0.1f);


        PlayerOb.SendMessage("ElectShot_Shotted", SendMessageOptions.DontRequireReceiver);


        // The mothership table entry for NowMShip chooses which click-skill prefab to spawn.
        int sk_passive_number_ = DataTableManager.Instance.refMship[Singleton<DataManager>.Instance.gameData.NowMShip].ITEM_SP_INDEX;
        GameObject skill0_ob_ = Instantiate(InGameObManager.instance.Ob_Skill_Click[sk_passive_number_], PlayerOb.transform.position, transform.rotation) as GameObject; // 이펙트 스킬 (idx)


        skill0_ob_.SendMessage("SetDamage", DataBaseScript.instance.Get_Skill_Passive_Damage_Now(), SendMessageOptions.DontRequireReceiver);
        skill0_ob_.SendMessage("Set_Sizeup", DataBaseScript.instance.Get_Skill_Passive_Size(), SendMessageOptions.DontRequireReceiver);

        // Laser-type bullets are parented to the player so the beam moves with the ship; other
        // bullets stay in world space.
        if (skill0_ob_.GetComponent<Bullet_S>() != null)
        {
            if (skill0_ob_.GetComponent<Bullet_S>().Laser == true)
            {
                skill0_ob_.transform.parent = PlayerOb.transform;
            }
        }
        if (skill0_ob_.GetComponent<Bullet_Home>() != null)
        {
            if (skill0_ob_.GetComponent<Bullet_Home>().Laser == true)
            {
                skill0_ob_.transform.parent = PlayerOb.transform;
            }
        }
    }

    void skill1()
    {
        
        // A launch needs the skill inactive, no lead-in running and a full counter; the counter is
        // zeroed at once so Skill_Stream_Hit starts over after the skill ends.
        if (!Skill_1)
        {

            if (S1_CT <= S1_CT_Stream && !Skill1_Bool)
            {
                S1_CT_Stream = 0;
                StartCoroutine("SkillStream");
            }
        }
    }

    /// <summary>
    /// Timeline: launch effect, then 0.5 s lead-in, then Skill_1 and its effect on for S1_DR
    /// seconds, then both cleared along with Skill1_Bool.
    /// </summary>
    IEnumerator SkillStream()
    {
        Skill1_Bool = true;
        Instantiate(InGameEFManager.instance.EF_ETC[0],
        PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Skill_1 = true; // 이펙트
        Skill_1_EF.SetActive(true);
        yield return new WaitForSeconds(S1_DR);
        Skill_1 = false;
        Skill1_Bool = false;
        Skill_1_EF.SetActive(false);
    }


    void skill2()
    {
        if (!Skill_2)
        {

            // Only Skill_2 and the counter gate the launch; zeroing the counter blocks a relaunch
            // until it refills.
            if (S2_CT <= S2_CT_Stream)
            {
                S2_CT_Stream = 0;
                StartCoroutine("SkillStream2");
            }
        }
    }

    IEnumerator SkillStream2()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[0],
        PlayerOb.transform.position, transform.rotation);
        // The skill prefab is spawned with its own stored position, not at the player, and Skill_2
        // turns on only after a one-second wait.
        Instantiate(InGameObManager.instance.Ob_Skill[1]);
        yield return new WaitForSeconds(1);
        Skill_2 = true; // 이펙트
        yield return new WaitForSeconds(S2_DR);
        Skill_2 = false;
    }

    void skill3() // 범핵미사일
    {
        // No active flag gates this skill, so a full counter alone allows a launch.
        if (S3_CT <= S3_CT_Stream)
        {
            S3_CT_Stream = 0;
            StartCoroutine("SkillStream3");
        }
    }
    IEnumerator SkillStream3()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[0],
        PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        // The missile spawns at the player's position as it is 0.5 s after the launch effect.
        Instantiate(InGameObManager.instance.Ob_Skill[2],
        PlayerOb.transform.position, transform.rotation);
    }

    
}
