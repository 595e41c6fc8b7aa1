/*
 * Runs the shop screen. Start sets up Google in-app billing with the key and product ids from
 * Main_Vip, queries ten products, forwards the ids to SEND_ANDROID_LISTENSER, then lays out the
 * purchase and video buttons. Real-money buys go through purchase_inapp, and BuySuccess grants the
 * rewards, counts the purchase in gameData.INAPP and saves. Owning product 4 removes the banner
 * and lets every video offer pay out without an ad. Tickets and ship materials can also be bought
 * with blue gems. Each video reward starts a cooldown in a DataStreamManager TimeBuff/BuffBool
 * slot, and Check_Video_Btn and Update show that cooldown on the buttons.
 */
using UnityEngine;

public class Shop_Script : MonoBehaviour {

    /// <summary>
    /// Set in Awake; other scripts reach the shop's public methods through this reference.
    /// </summary>
    public static Shop_Script instance;
    /// <summary>
    /// When true, purchase_inapp skips Google billing and grants the product through BuySuccess at
    /// once.
    /// </summary>
    public bool OfflineMode; // 인터넷없이 구매시
    /// <summary>
    /// Parallel arrays indexed by product number. Set_Inapp_Btn toggles only entries 4 and up,
    /// showing the buy button while the purchase count is zero and the bought marker otherwise.
    /// </summary>
    public GameObject[] BTN_BUY_INAPP;
    public GameObject[] BTN_BUYED_INAPP;
    public UILabel Label_Price_Ticket_1;
    public UILabel Label_Price_Ticket_2;
    /// <summary>
    /// The buy button and the timer button form a pair, and Check_Video_Btn shows exactly one of
    /// them depending on BuffBool[1]. Check_Ticket_Max_Have dims the sprite once tickets reach the
    /// cap.
    /// </summary>
    public GameObject BTN_BUY_Ticket_ADS;
    public GameObject BTN_TIME_Ticket_ADS;
    public UILabel Label_Time_Ticket_Ads;
    public UISprite Sprite_Btn_Buy_Ticket_Ads;

    /// <summary>
    /// Same pairing as the first ticket offer, driven by BuffBool[2] and the Ticket_2 cap.
    /// </summary>
    public GameObject BTN_BUY_Ticket_ADS2;
    public GameObject BTN_TIME_Ticket_ADS2;
    public UILabel Label_Time_Ticket_Ads2;
    public UISprite Sprite_Btn_Buy_Ticket_Ads2;

    /// <summary>
    /// Pair driven by cooldown slot 0; the label shows the time remaining while it runs.
    /// </summary>
    public GameObject BTN_BUY_MATERIAL_ADS;
    public GameObject BTN_TIME_MATERIAL_ADS;
    public UILabel Label_Time_Material_Ads;

    /// <summary>
    /// Pair driven by cooldown slot 3.
    /// </summary>
    public GameObject BTN_BUY_MATERIAL_ADS2;
    public GameObject BTN_TIME_MATERIAL_ADS2;
    public UILabel Label_Time_Material_Ads2;

    /// <summary>
    /// Free 20-gem offer: it has no timer twin and is simply hidden while slot 4 runs.
    /// </summary>
    public GameObject BTN_BUY_FREEGEM20_ADS;

    /// <summary>
    /// Blue-gem prices of one planet-battle ticket and one boss-raid ticket, also written into the
    /// price labels by SetUI_Once.
    /// </summary>
    private int Price_Ticket_1 = 50;
    private int Price_Ticket_2 = 50;
    /// <summary>
    /// Gem cost of a material draw for star tiers 1 to 5, chosen by BUY_ship_material_gem.
    /// </summary>
    private int Price_Mat_1 = 50;
    private int Price_Mat_2 = 100;
    private int Price_Mat_3 = 300;
    private int Price_Mat_4 = 1000;
    private int Price_Mat_5 = 10000;

    #region SUB IAB for Android
    /// <summary>
    /// Filled in Start as a copy of Main_Vip.instance.INAPP_STRING_END, with each index equal to
    /// the product number used by purchase_inapp and BuySuccess. Start reads indexes 0 to 9, so the
    /// source needs at least ten entries or an IndexOutOfRangeException is thrown.
    /// </summary>
    public string[] INAPP_STRING_ANDROID;

    /// <summary>
    /// Receives the product id array through a "GETSTRING_INAPP" message; a missing handler raises
    /// no error.
    /// </summary>
    public GameObject SEND_ANDROID_LISTENSER;
    #endregion

    /// <summary>
    /// Concatenating with "" turns each int price into label text.
    /// </summary>
    void SetUI_Once()
    {
        Label_Price_Ticket_1.text = "" + Price_Ticket_1;
        Label_Price_Ticket_2.text = "" + Price_Ticket_2;
    }


    /// <summary>
    /// Setting the reference in Awake makes it available to other scripts by the time their Start
    /// runs.
    /// </summary>
    void Awake()
    {
        instance = this;
    }


    void Start()
    {
        // IAB Setting for Android
        #region inapp for android
        string Key_Android = Main_Vip.instance.KEY_INAPP_END;
        // Billing is set up with the key before any query or purchase is made.
        GoogleIAB.init(Key_Android);
        INAPP_STRING_ANDROID = new string[Main_Vip.instance.INAPP_STRING_END.Length];
        for (int i = 0; i < Main_Vip.instance.INAPP_STRING_END.Length; i++)
        {
            INAPP_STRING_ANDROID[i] = Main_Vip.instance.INAPP_STRING_END[i];
        }
        // Only the first ten ids are queried, matching the ten product numbers handled by
        // purchase_inapp and BuySuccess.
        string[] skus =
        {
            INAPP_STRING_ANDROID[0], INAPP_STRING_ANDROID[1], INAPP_STRING_ANDROID[2],
            INAPP_STRING_ANDROID[3], INAPP_STRING_ANDROID[4], INAPP_STRING_ANDROID[5],
            INAPP_STRING_ANDROID[6], INAPP_STRING_ANDROID[7], INAPP_STRING_ANDROID[8],
            INAPP_STRING_ANDROID[9],
        };
        GoogleIAB.queryInventory(skus);
        SEND_ANDROID_LISTENSER.SendMessage("GETSTRING_INAPP", INAPP_STRING_ANDROID, SendMessageOptions.DontRequireReceiver);
        #endregion

        Set_Inapp_Btn();
        SetUI_Once();

        Check_Video_Btn();
    }

    /// <summary>
    /// Only redraws the countdown labels each frame; TimeBuff and BuffBool are not changed here.
    /// </summary>
    void Update()
    {
        Update_Check_Video_Time();
    }


    /// <summary>
    /// Starts at 4, so buttons 0 to 3 keep their scene state however often those products are
    /// bought. BTN_BUYED_INAPP and gameData.INAPP must be at least as long as BTN_BUY_INAPP.
    /// </summary>
    void Set_Inapp_Btn()
    {
        for (int i = 4; i < BTN_BUY_INAPP.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.INAPP[i] == 0)
            {
                BTN_BUY_INAPP[i].SetActive(true);
                BTN_BUYED_INAPP[i].SetActive(false);
            }
            else
            {
                BTN_BUY_INAPP[i].SetActive(false);
                BTN_BUYED_INAPP[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Online, this method only starts a store purchase and grants nothing itself; rewards come
    /// solely from BuySuccess. Numbers outside 0 to 9 match no case and do nothing online, but
    /// offline they reach BuySuccess.
    /// </summary>
    void purchase_inapp(int i)
    {
        #region subandroid 1.3.2
        if (OfflineMode == false)
        {
            #region inapp for android
            // Every case sends INAPP_STRING_ANDROID[i] for its own i.
            switch (i)
            {
                case 0:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[0]);
                    break;
                case 1:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[1]);
                    break;
                case 2:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[2]);
                    break;
                case 3:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[3]);
                    break;
                case 4:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[4]);
                    break;
                case 5:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[5]);
                    break;
                case 6:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[6]);
                    break;
                case 7:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[7]);
                    break;
                case 8:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[8]);
                    break;
                case 9:
                    GoogleIAB.purchaseProduct(INAPP_STRING_ANDROID[9]);
                    break;
            }
            #endregion
        }
        else
        {
            // Offline mode grants the product immediately, with no store interaction.
            BuySuccess(i);
        }
        #endregion
    }


    void FakeInApp()
    {
        #region fake inapp
        EffectManager.instance.SystemMessage("ERROR 707", 1);
        #endregion
    }

    #region SubAndroid 1.3.2
    /// <summary>
    /// Grants the reward for one product number. For example, 0 gives 110 gems and 3 gives 7500.
    /// Product 5 adds 100 gems plus 5 of material_etc[20], 8 adds 3000 gems plus 20 of
    /// material_etc[39], and 9 adds 3000 gems plus 500 planet. Product 4 gives no items and only
    /// shows its package message; its effect is the banner and video handling driven by INAPP[4].
    /// </summary>
    public void BuySuccess(int itemnum)
    {
        switch (itemnum)
        {
            case 0:
                GameScript_Main.instance.get_bluegem(110);
                EffectManager.instance.SystemMessage_Gem_Get(110);
                break;
            case 1:
                GameScript_Main.instance.get_bluegem(600);
                EffectManager.instance.SystemMessage_Gem_Get(600);
                break;
            case 2:
                GameScript_Main.instance.get_bluegem(1300);
                EffectManager.instance.SystemMessage_Gem_Get(1300);
                break;
            case 3:
                GameScript_Main.instance.get_bluegem(7500);
                EffectManager.instance.SystemMessage_Gem_Get(7500);
                break;
            case 4:
                EffectManager.instance.SystemMessage_Buy_Inapp_Package(4);
                break;
            case 5:
                GameScript_Main.instance.get_bluegem(100);
                Singleton<DataManager>.Instance.gameData.material_etc[20] += 5;
                EffectManager.instance.SystemMessage_Buy_Inapp_Package(5);
                break;
            case 6:
                GameScript_Main.instance.get_bluegem(2000);
                EffectManager.instance.SystemMessage_Gem_Get(2000);
                break;
            case 7:
                GameScript_Main.instance.get_bluegem(20000);
                EffectManager.instance.SystemMessage_Gem_Get(20000);
                break;
            case 8:
                GameScript_Main.instance.get_bluegem(3000);
                Singleton<DataManager>.Instance.gameData.material_etc[39] += 20;
                EffectManager.instance.SystemMessage_Buy_Inapp_Package(8);
                break;
            case 9:
                GameScript_Main.instance.get_bluegem(3000);
                GameScript_Main.instance.planet += 500;
                EffectManager.instance.SystemMessage_Buy_Inapp_Package(9);
                break;
        }
        // Counts every call, including numbers with no case; such a number gets no reward and must
        // still be a valid INAPP index.
        Singleton<DataManager>.Instance.gameData.INAPP[itemnum] += 1;
        GameScript_Main.instance.SaveAllData_InDataManager();
        EffectManager.instance.AudioPlay_Success(0);
        // Runs after every purchase once product 4 is owned, not only when product 4 itself is
        // bought. It hides the banner, stores "ad" as 1 so Out_Banner stops unhiding it, and
        // refreshes the lobby's top banner UI.
        if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            FullAD_Ingame.instance.HideBanner();
            PlayerPrefs.SetInt("ad", 1);
            GameScript_UI_Lobby.instance.SetUI_BANNER_TOP();
        }

        
        // Redraws the buttons so a newly bought product 4 or higher shows as owned before the UI
        // closes.
        Set_Inapp_Btn();
        GameScript_Main.instance.CloseUI();
    }


    void torestore()
    {
    }
    #endregion

    /// <summary>
    /// Spends Price_Ticket_1 gems for one ticket; with too few gems nothing happens and no message
    /// appears. Max_Ticekt_1 is not checked, so the count can pass the cap, and
    /// Check_Ticket_Max_Have then dims the video ticket button.
    /// </summary>
    void BUY_Ticket_planetbattle()
    {
        if (Price_Ticket_1 <= GameScript_Main.instance.bluegem)
        {
            GameScript_Main.instance.bluegem -= Price_Ticket_1;
            GameScript_Main.instance.Ticket_1 += 1;
            GameScript_Main.instance.SaveAllData_InDataManager();
            EffectManager.instance.AudioPlay_Success(0);
            LobbyObManager.instance.EF_BUY();
            Check_Ticket_Max_Have();
        }
    }

	/// <summary>
	/// Same flow as the planet-battle ticket, using Price_Ticket_2 and Ticket_2.
	/// </summary>
	void BUY_Ticket_bossraid()
	{
		if (Price_Ticket_2 <= GameScript_Main.instance.bluegem)
		{
			GameScript_Main.instance.bluegem -= Price_Ticket_2;
			GameScript_Main.instance.Ticket_2 += 1;
			GameScript_Main.instance.SaveAllData_InDataManager();
			EffectManager.instance.AudioPlay_Success(0);
			LobbyObManager.instance.EF_BUY();
			Check_Ticket_Max_Have();
		}

	}

    // 우주 재료 열개 구매
    void BUY_ship_material()
    {
        // Costs ten of material_etc[0] per draw. A star tier comes from
        // Draw_Ship_Star_By_Material, a ship index for that tier is drawn, and Random.Range(2, 5)
        // gives 2 to 4 units because the int maximum is exclusive.
        if (Singleton<DataManager>.Instance.gameData.material_etc[0] >= 10)
        {
            Singleton<DataManager>.Instance.gameData.material_etc[0] -= 10;
            int[] material = new int[2];
            int starjavit = DataBaseScript.instance.Draw_Ship_Star_By_Material();
            material[0] = DataBaseScript.instance.Draw_Ship_By_Star(starjavit);
            material[1] = Random.Range(2, 5);
            // The drawn ship index is used directly as a slot in material_etc, so ship counts live
            // in the same array as the material spent above.
            Singleton<DataManager>.Instance.gameData.material_etc[material[0]] += material[1];
            GameScript_Main.instance.SaveAllData_InDataManager();
            GameScript_Main.instance.CloseUI();
            // The effect object receives the [index, amount] pair through a "GetNum_" message so
            // it can display what was won.
            GameObject ef_mship = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
            ef_mship.SendMessage("GetNum_", material, SendMessageOptions.DontRequireReceiver);
            // Local data is always saved above; the cloud copy is written only while signed in to
            // Play Games.
            if (Prime31.PlayGameServices.isSignedIn() == true)
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }

    /// <summary>
    /// numb_ is both the price tier and the star tier. For example, numb_ = 3 costs 300 gems, draws
    /// a 3-star ship index and gives 3 to 14 units. Values outside 1 to 5 cost 100 gems, pass numb_
    /// unchanged as the star tier and give 1 to 4 units.
    /// </summary>
    void BUY_ship_material_gem(int numb_)
    {
        int need_gem = 100;
        switch (numb_)
        {
            case 1:
                need_gem = Price_Mat_1;
                break;
            case 2:
                need_gem = Price_Mat_2;
                break;
            case 3:
                need_gem = Price_Mat_3;
                break;
            case 4:
                need_gem = Price_Mat_4;
                break;
            case 5:
                need_gem = Price_Mat_5;
                break;
        }
        // Affordability is checked with Now_Bluegem(), but the cost is subtracted from the bluegem
        // field.
        if (GameScript_Main.instance.Now_Bluegem() >= need_gem)
        {
            GameScript_Main.instance.bluegem -= need_gem;
            int[] material = new int[2];
            int starjavit = numb_;
            material[0] = DataBaseScript.instance.Draw_Ship_By_Star(starjavit);
            // This default survives only when numb_ is outside 1 to 5; every listed tier
            // overwrites it below.
            material[1] = Random.Range(1, 5);
            switch (numb_)
            {
                case 1:
                    // The upper bounds are exclusive: tier 1 gives 2 to 5, tier 2 gives 2 to 10,
                    // tier 4 gives 4 to 20 and tier 5 gives 5 to 25.
                    material[1] = Random.Range(2, 6);
                    break;
                case 2:
                    material[1] = Random.Range(2, 11);
                    break;
                case 3:
                    material[1] = Random.Range(3, 16);
                    break;
                case 4:
                    material[1] = Random.Range(4, 21);
                    break;
                case 5:
                    material[1] = Random.Range(5, 26);
                    break;
            }
            Singleton<DataManager>.Instance.gameData.material_etc[material[0]] += material[1];
            GameScript_Main.instance.SaveAllData_InDataManager();
            GameScript_Main.instance.CloseUI();
            GameObject ef_mship = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
            ef_mship.SendMessage("GetNum_", material, SendMessageOptions.DontRequireReceiver);
            if (Prime31.PlayGameServices.isSignedIn() == true)
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }



    /// <summary>
    /// Does nothing beyond refreshing the dimming once Ticket_1 is at the cap. Below it, players
    /// without product 4 are sent to a video through UnityAds_PELDERIX, and owners of product 4 get
    /// the ticket at once. The cooldown is not checked here; the buy button is hidden by
    /// Check_Video_Btn while BuffBool[1] is set.
    /// </summary>
    void BUY_ticket_ads()
    {
        if (GameScript_Main.instance.Ticket_1 < DataBaseScript.instance.Max_Ticekt_1())
        {
            if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
            {
                UnityAds_PELDERIX.instance.ViewViedeo_ticket();
            }
            else
            {
                BUY_ticket_ads_end();
            }
        }
        else
        {
            Check_Ticket_Max_Have();
        }
    }

    /// <summary>
    /// Public so the video path can finish the grant. It adds one ticket without a cap check and
    /// starts a 600-second cooldown in slot 1, which the timer label shows through SecondToTime.
    /// The buff is set before Check_Video_Btn so the buttons switch to the timer in the same call.
    /// </summary>
    public void BUY_ticket_ads_end()
    {
        GameScript_Main.instance.Ticket_1 += 1;
        DataStreamManager.instance.TimeBuff[1] = 600;
        DataStreamManager.instance.BuffBool[1] = true;
        GameScript_Main.instance.SaveAllData_InDataManager();
        GameScript_Main.instance.CloseUI();
        Check_Video_Btn();
        Check_Ticket_Max_Have();
        EffectManager.instance.AudioPlay_Success(0);
    }

    /// <summary>
    /// Mirrors BUY_ticket_ads for the boss-raid ticket, using Max_Ticekt_2 and cooldown slot 2.
    /// </summary>
    void BUY_ticket_ads_2()
    {
        if (GameScript_Main.instance.Ticket_2 < DataBaseScript.instance.Max_Ticekt_2())
        {
            if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
            {
                UnityAds_PELDERIX.instance.ViewViedeo_ticket2();
            }
            else
            {
                BUY_ticket_ads_end_2();
            }      
        }
        else
        {
            Check_Ticket_Max_Have();
        }
    }

    /// <summary>
    /// Adds one Ticket_2 and starts the 600-second cooldown in slot 2, then refreshes the buttons
    /// and dimming.
    /// </summary>
    public void BUY_ticket_ads_end_2()
    {
        GameScript_Main.instance.Ticket_2 += 1;
		DataStreamManager.instance.TimeBuff[2] = 600;
        DataStreamManager.instance.BuffBool[2] = true;
        GameScript_Main.instance.SaveAllData_InDataManager();
        GameScript_Main.instance.CloseUI();
        Check_Video_Btn();
        Check_Ticket_Max_Have();
        EffectManager.instance.AudioPlay_Success(0);
    }

   

    /// <summary>
    /// No cap or cooldown check here; the buy button is hidden while slot 0 runs.
    /// </summary>
    void BUY_ship_material_ads()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
            UnityAds_PELDERIX.instance.ViewViedeo_draw_material();
        else
            BUY_ship_material_ads_end();
    }

    /// <summary>
    /// Same draw as BUY_ship_material, giving 2 to 4 units of a drawn ship index, but it costs
    /// nothing and starts a 600-second cooldown in slot 0 instead.
    /// </summary>
    public void BUY_ship_material_ads_end()
    {
        int[] material = new int[2];
        int starjavit = DataBaseScript.instance.Draw_Ship_Star_By_Material();
        material[0] = DataBaseScript.instance.Draw_Ship_By_Star(starjavit);
        material[1] = Random.Range(2, 5);
        Singleton<DataManager>.Instance.gameData.material_etc[material[0]] += material[1];
		DataStreamManager.instance.TimeBuff[0] = 600;
        DataStreamManager.instance.BuffBool[0] = true;
        GameScript_Main.instance.SaveAllData_InDataManager();
        GameScript_Main.instance.CloseUI();
        Check_Video_Btn();
        GameObject ef_mship = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
        ef_mship.SendMessage("GetNum_", material, SendMessageOptions.DontRequireReceiver);
        if (Prime31.PlayGameServices.isSignedIn() == true)
        {
            Singleton<DataManager>.Instance.SaveData_Cloud();
        }
    }

    /// <summary>
    /// Second material video offer, tied to cooldown slot 3.
    /// </summary>
    void BUY_ship_material_ads2()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
            UnityAds_PELDERIX.instance.ViewViedeo_draw_material2();
        else
            BUY_ship_material_ads_end2();
    }

    /// <summary>
    /// Identical to BUY_ship_material_ads_end except that the cooldown goes to slot 3, so the two
    /// offers run independent timers.
    /// </summary>
    public void BUY_ship_material_ads_end2()
    {
        int[] material = new int[2];
        int starjavit = DataBaseScript.instance.Draw_Ship_Star_By_Material();
        material[0] = DataBaseScript.instance.Draw_Ship_By_Star(starjavit);
        material[1] = Random.Range(2, 5);
        Singleton<DataManager>.Instance.gameData.material_etc[material[0]] += material[1];
		DataStreamManager.instance.TimeBuff[3] = 600;
        DataStreamManager.instance.BuffBool[3] = true;
        GameScript_Main.instance.SaveAllData_InDataManager();
        GameScript_Main.instance.CloseUI();
        Check_Video_Btn();
        GameObject ef_mship = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
        ef_mship.SendMessage("GetNum_", material, SendMessageOptions.DontRequireReceiver);
        if (Prime31.PlayGameServices.isSignedIn() == true)
        {
            Singleton<DataManager>.Instance.SaveData_Cloud();
        }
    }

    /// <summary>
    /// Without product 4, this switches GameScript_Main to UI state 13 and redraws instead of
    /// playing a video; with product 4 the gems are granted immediately.
    /// </summary>
    void tovideo_20gem_popup()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
        {
            GameScript_Main.instance.State_OC = 13;
            GameScript_Main.instance.SetUI();
        }
        else
        {
            tovideo_20gem_end();
        }
    }
	
	/// <summary>
	/// Sets UI state 1 and redraws before the video starts or the gems are granted.
	/// </summary>
	public void tovideo_20gem()
	{
        GameScript_Main.instance.State_OC = 1;
        GameScript_Main.instance.SetUI();
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
			UnityAds_PELDERIX.instance.ViewViedeo_20gem();
		else
			tovideo_20gem_end();
	}

	/// <summary>
	/// Gives 20 gems and starts the slot 4 cooldown. The cooldown is 300 seconds for players
	/// without product 4 and 600 with it, because the second assignment overwrites the first only
	/// when INAPP[4] is 0.
	/// </summary>
	public void tovideo_20gem_end()
	{
        GameScript_Main.instance.get_bluegem(20);
		DataStreamManager.instance.TimeBuff[4] = 600;
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
            DataStreamManager.instance.TimeBuff[4] = 300;
        DataStreamManager.instance.BuffBool[4] = true;
		GameScript_Main.instance.SaveAllData_InDataManager();
		GameScript_Main.instance.CloseUI();
		Check_Video_Btn();
		EffectManager.instance.AudioPlay_Success(0);
		EffectManager.instance.SystemMessage_Gem_Get(20);
	}

	/// <summary>
	/// Cooldown slots map to offers as follows: 0 is material, 3 is material 2, 1 is ticket, 2 is
	/// ticket 2 and 4 is free gems. Each buy/timer pair is set so exactly one is visible. Call this
	/// after changing any BuffBool so the screen matches.
	/// </summary>
	public void Check_Video_Btn()
	{
        if (DataStreamManager.instance.BuffBool[0] == true)
        {
            BTN_BUY_MATERIAL_ADS.SetActive(false);
            BTN_TIME_MATERIAL_ADS.SetActive(true);
        }
        else
        {
            BTN_BUY_MATERIAL_ADS.SetActive(true);
            BTN_TIME_MATERIAL_ADS.SetActive(false);
        }

        if (DataStreamManager.instance.BuffBool[3] == true)
        {
            BTN_BUY_MATERIAL_ADS2.SetActive(false);
            BTN_TIME_MATERIAL_ADS2.SetActive(true);
        }
        else
        {
            BTN_BUY_MATERIAL_ADS2.SetActive(true);
            BTN_TIME_MATERIAL_ADS2.SetActive(false);
        }

        if (DataStreamManager.instance.BuffBool[1] == true)
        {
            BTN_BUY_Ticket_ADS.SetActive(false);
            BTN_TIME_Ticket_ADS.SetActive(true);
        }
        else
        {
            BTN_BUY_Ticket_ADS.SetActive(true);
            BTN_TIME_Ticket_ADS.SetActive(false);      
        }

        if (DataStreamManager.instance.BuffBool[2] == true)
        {
            BTN_BUY_Ticket_ADS2.SetActive(false);
            BTN_TIME_Ticket_ADS2.SetActive(true);
        }
        else
        {
            BTN_BUY_Ticket_ADS2.SetActive(true);
            BTN_TIME_Ticket_ADS2.SetActive(false);      
        }    
		
        // The free-gem offer only hides during its cooldown, so players see no timer for slot 4.
        if (DataStreamManager.instance.BuffBool[4] == true)
        {
            BTN_BUY_FREEGEM20_ADS.SetActive(false);
        }
        else
        {
            BTN_BUY_FREEGEM20_ADS.SetActive(true);
        }
    }

    /// <summary>
    /// Covers slots 0 to 3 only. Labels of inactive timers keep their last text, but their buttons
    /// are hidden then.
    /// </summary>
    public void Update_Check_Video_Time()
    {
        if (DataStreamManager.instance.BuffBool[0] == true)
        {
            // The (int) cast drops fractions, so 599.7 remaining is shown as 599.
            Label_Time_Material_Ads.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[0]);
        }
        if (DataStreamManager.instance.BuffBool[3] == true)
        {
            Label_Time_Material_Ads2.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[3]);
        }

        if (DataStreamManager.instance.BuffBool[1] == true)
        {
            Label_Time_Ticket_Ads.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[1]);
        }
        if (DataStreamManager.instance.BuffBool[2] == true)
        {
            Label_Time_Ticket_Ads2.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[2]);
        }
    }

    /// <summary>
    /// Purely visual: alpha is 1 below the cap and 0.3 at or above it. The actual limit is enforced
    /// in BUY_ticket_ads and BUY_ticket_ads_2.
    /// </summary>
    public void Check_Ticket_Max_Have()
    {
        if (GameScript_Main.instance.Ticket_1 < DataBaseScript.instance.Max_Ticekt_1())
        {
            Sprite_Btn_Buy_Ticket_Ads.alpha = 1f;
        }
        else
        {
            Sprite_Btn_Buy_Ticket_Ads.alpha = 0.3f;
        }

        if (GameScript_Main.instance.Ticket_2 < DataBaseScript.instance.Max_Ticekt_2())
        {
            Sprite_Btn_Buy_Ticket_Ads2.alpha = 1f;
        }
        else
        {
            Sprite_Btn_Buy_Ticket_Ads2.alpha = 0.3f;
        }
    }
}
