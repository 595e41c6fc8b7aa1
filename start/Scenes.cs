// The start program's scenes, built in code as the Unity editor would have saved them: the game
// objects with their scripts and inspector fields, placeholder objects where a field only needs one,
// and the prefabs the scripts instantiate.
using System;
using UnityEngine;
using static Build;

public static class Scenes
{
	/// <summary>
	/// Named once so the switch and the loading scene's SceneLoader agree.
	/// </summary>
	public const string Battle = "5_Battle_Game";
	/// <summary>
	/// Set by the lobby and battle builds; Program's touch and release send to it.
	/// </summary>
	public static GameObject Player;

	/// <summary>
	/// Program.Start makes this the engine's scene builder, so it runs for every level loaded; an
	/// unknown name throws.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
			case "0_Logo": Logo(); break;
			case "GamePlay": Lobby(); break;
			case "4_Loading_togame": Loading(); break;
			case Battle: BattleScene(); break;
			default: throw new ArgumentException("no scene named " + name);
		}
	}

	/// <summary>The first scene: the managers that outlive scenes, then on to the lobby.</summary>
	static void Logo()
	{
		var db = Add<DataBaseScript>();
		// These counts drive the card loops in Panels: 12 turret cards and 41 ship cards.
		db.TURRET_MAX_NUM = 12;
		db.FSHIP_MAX_NUM = 8;
		db.MSHIP_MAX_NUM = 41;
		db.SKILL_UPGRADE_MAX_LV = 20;
		Add<FrameManager>();
		// One track, the logo's: the lobby sets "bgm" 1 and plays its own music (InGameBgm, option bgmoff).
		Fill(Add<BGM_MANAGER>(), "BGM", 1, "SFX", 1);
		Add<Main_Vip>();
		Add<SocialManager>();
		// Leads to the lobby, which Program.Start waits for.
		Add<SceneLoader>().Next = "GamePlay";
	}

	static void Loading()
	{
		Add<FullAD_Ingame>();
		Add<Admob_Show>().Show_Ads = true;
		// The loading scene passes on to the battle.
		Add<SceneLoader>().Next = Battle;
	}

	/// <summary>
	/// Panels reads DataBaseScript.instance, so the logo scene's manager must already exist.
	/// </summary>
	static void Lobby()
	{
		Add<LV_Manager>();
		Add<Unlock_Lv_Manager>();
		Add<DataStreamManager>();
		Shared();
		// The numbers set array lengths: three SFX_Normal clips, two click clips, one success
		// clip.
		var fx = Fill(Add<EffectManager>(), "SFX_Normal", 3, "SFX_Click", 2, "SFX_Success", 1);
		fx.UIEF_GET_MSHIP_1 = ShipMessage("UIEF_GET_MSHIP_1");
		fx.UIEF_CRAFT_MSHIP = ShipMessage("UIEF_CRAFT_MSHIP");
		fx.SMG_TP_NEED = Message("SMG_TP_NEED", "Not enough TP");
		fx.SMG_LP_NEED = Message("SMG_LP_NEED", "Not enough LP");
		// Puts each message label under its panel so it shows and hides with it.
		Under(fx.UI_SYSTEM_MSG, fx.Label_System_Msg.gameObject);
		Under(fx.UI_GLOW_MSG, fx.Label_Glow_Msg.gameObject);
		Add<LobbyObManager>().EF_BUY_OB = Fx("EF_BUY", 1f);
		var spawn = Add<Spwan_Manager>();
		// Index 0 is the normal enemy, index 1 the golden one.
		spawn.Ob_Enemy = new[] { EnemyShip("Enemy_Ship", false), EnemyShip("Enemy_Ship_Golden", true) };
		spawn.Ob_Boss = Boss();

		var main = Add<GameScript_Main>();
		Player = main.PlayerOb = PlayerShip(false);
		// Thirteen turret slots give slot 0 plus Turret_Shot slots 1 to 12 for TURRET_MAX_NUM 12;
		// nine fleet slots fit FSHIP_MAX_NUM 8 the same way.
		main.TurretOb = Shooters("Turret", 13, main.transform);
		main.ShipOb = Shooters("Fship", 9, main.transform);
		main.OB_ITEM_ETC = Shooters("Item", 9, main.transform);
		// Forty-two objects cover ship numbers 0 to 41.
		main.MShipOb = Ships(main.transform);
		// Fill keeps the arrays set just above, replacing only empty entries; a length of 0 leaves
		// an array empty.
		Fill(main, "TurretUI", 0, "ShipUI", 0, "MShipUI", 0, "Sprite_B_Tap", 8, "UI_OPEN_INVEN", 8,
			"Sprite_T_Turret", 4, "UI_T_Inven_Turret", 4, "Sprite_T_Reserch", 4, "UI_T_Inven_Reserch", 4,
			"Sprite_T_MShip", 3, "UI_T_Inven_MShip", 3, "Sprite_T_Planet", 3, "UI_T_Inven_Planet", 3,
			"Sprite_T_Shop", 3, "UI_T_Inven_Shop", 3, "Sprite_T_Option", 2, "UI_T_Inven_Option", 2,
			"Sprite_T_Iship", 2, "UI_T_Inven_Iship", 2, "Sprite_T_Book", 2, "UI_T_Inven_Book", 2,
			"Sprite_O_Fps", 2, "EF2D_ON", 1, "UI_OB_SKILL", 4,
			"Sprite_UI_Middle_3_1", 2, "Ob_UI_Middle_3_1", 2, "Sprite_UI_Middle_3_2", 4, "Ob_UI_Middle_3_2", 4,
			"Sprite_UI_Middle_5_1", 3, "Ob_UI_Middle_5_1", 3, "Sprite_UI_Middle_5_2", 3, "Ob_UI_Middle_5_2", 3,
			"Sprite_UI_Middle_8_1", 2, "Ob_UI_Middle_8_1", 2);
		// The lobby music player uses the same placeholder as main's SFX_BGM.
		Fill(Add<InGameBgm>()).BGM = main.SFX_BGM;
		Panels(main);

		var tutorial = Fill(Add<Lobby_Tutorial>(), "UI_INVEN_TUTORIAL", 5);
		// Moves the tutorial's placeholder pages under main's tutorial panel so they show with it.
		foreach (Transform t in tutorial.transform) t.SetParent(main.UI_TUTORIAL.transform, false);
		Fill(Add<GameScript_UI_Lobby>());
		// The info UI sits in the third ship sub-tab, index 2.
		Fill(Add<Lobby_Infor_UI>(null, main.UI_T_Inven_MShip[2].transform));
		Add<Lobby_Ingame>();
		Add<UnityAds_PELDERIX>();
		var videos = Add<UnityAds_GSS>();
		// Ten in-app buy and bought buttons; Buttons wires one per index.
		var shop = Fill(Add<Shop_Script>(), "BTN_BUY_INAPP", 10, "BTN_BUYED_INAPP", 10);
		shop.SEND_ANDROID_LISTENSER = Add<Inapp_Listener>().gameObject;
		Under(shop.BTN_BUY_Ticket_ADS, shop.Sprite_Btn_Buy_Ticket_Ads.gameObject);
		Under(shop.BTN_BUY_Ticket_ADS2, shop.Sprite_Btn_Buy_Ticket_Ads2.gameObject);
		Under(shop.BTN_TIME_Ticket_ADS, shop.Label_Time_Ticket_Ads.gameObject);
		Under(shop.BTN_TIME_Ticket_ADS2, shop.Label_Time_Ticket_Ads2.gameObject);
		Under(shop.BTN_TIME_MATERIAL_ADS, shop.Label_Time_Material_Ads.gameObject);
		Under(shop.BTN_TIME_MATERIAL_ADS2, shop.Label_Time_Material_Ads2.gameObject);
		// Each of the four timed-reward labels sits on its stream button.
		for (int i = 0; i < 4; i++) Under(main.BTN_GI_STREAM[i], main.Label_GI_TIME[i].gameObject);
		Add<FullAD_Ingame>();
		Add<Admob_Main>();
		Add<Out_Banner>();
		var coupon = Add<Coupon_Cymelix>();
		var offerwall = Add<Adpopcon_Script>();
		Add<Adpopcon_Listener>().SENDGETGOLDOB = offerwall.gameObject;
		// Built after Panels and the Fill calls, since it hangs buttons on the panels they
		// created.
		Buttons(main, tutorial, shop, Add<Lobby_Btn_UnlockManager>(), coupon, offerwall, videos);
		// Level-up effect arrays sized to their numbers: 42 covers ship numbers up to 41, 100
		// covers research ids up to 84.
		Fill(Add<UIEF_W_Script>(), "UI_EFFECT", 0, "UNLOCK_NGUI_EF", 0, "LVUP_TURRET", 13, "LVUP_TURRET_SP", 9,
			"LVUP_SKILL", 11, "LVUP_MSHIP", 42, "LVUP_FSHIP", 9, "LVUP_RESERCH", 100);
		Fill(Add<Quest_Script>(), "Red_Icon_InInven", 2, "UI_QUEST_ACTIVE_DEACTIVE", 0);
		UICamera.currentCamera = Add<Camera>("UICamera");
	}

	/// <summary>The lobby's panels: bottom tabs, their sub-tabs and the cards inside them.</summary>
	static void Panels(GameScript_Main main)
	{
		// Bottom panels by index: 0 turret, 1 research, 2 ship, 3 planet, 4 shop, 5 option, 6
		// fleet, 7 book.
		Under(main.UI_OPEN, main.UI_OPEN_INVEN);
		GameObject[] inven = main.UI_OPEN_INVEN;
		Under(inven[0], main.UI_T_Inven_Turret);
		Under(inven[1], main.UI_T_Inven_Reserch);
		Under(inven[2], main.UI_T_Inven_MShip);
		Under(inven[3], main.UI_T_Inven_Planet);
		Under(inven[4], main.UI_T_Inven_Shop);
		Under(inven[5], main.UI_T_Inven_Option);
		Under(inven[6], main.UI_T_Inven_Iship);
		Under(inven[7], main.UI_T_Inven_Book);
		Under(main.UI_T_Inven_MShip[0], main.Ob_UI_Middle_3_1);
		Under(main.UI_T_Inven_MShip[1], main.Ob_UI_Middle_3_2);
		Under(main.UI_T_Inven_Planet[0], main.Ob_UI_Middle_8_1);
		Under(main.UI_T_Inven_Shop[0], main.Ob_UI_Middle_5_1);
		Under(main.UI_T_Inven_Shop[1], main.Ob_UI_Middle_5_2);
		Under(inven[3], main.Label_PlanetBattle.gameObject, main.Label_BossRaid.gameObject);
		Under(inven[4], main.Label_PlanetBattle_inshop.gameObject, main.Label_BossRaid_inshop.gameObject);
		Under(inven[5], main.Label_O_Banner.gameObject);

		// Four turrets per sub-tab: (i - 1) / 4 puts 1–4 in tab 0, 5–8 in tab 1 and 9–12 in tab 2;
		// items fill tab 3.
		for (int i = 1; i <= DataBaseScript.instance.TURRET_MAX_NUM; i++)
			Card<Btn_Turret>("Btn_Turret", i, main.UI_T_Inven_Turret[(i - 1) / 4], "BTN_BUY", "BTR", "BTN_UPGRADE", "UTR", "BTN_ONOFF", "BTR_ONOFF", "BTN_INFOR", null);
		for (int i = 1; i <= 8; i++)
		{
			Card<Btn_Item>("Btn_Item", i, main.UI_T_Inven_Turret[3], "BTN_BUY", "BITEM", "BTN_UPGRADE", "UITEM", "BTN_ONOFF", "BITEM_ONOFF", "BTN_INFOR", null);
			Card<Btn_Fship>("Btn_Fship", i, main.UI_T_Inven_Iship[(i - 1) / 4], "BTN_BUY", "BFS", "BTN_UPGRADE", "UFS", "BTN_ONOFF", "BFS_ONOFF", "BTN_INFOR", null);
		}
		// Research card numbers are these ids, so the cards are named Btn_Planet0 to Btn_Planet9,
		// then Btn_Planet30 onward.
		int[][] research = { new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { 30, 31, 32, 33, 34, 35, 36, 37 }, new[] { 50, 51, 52, 53, 54 }, new[] { 80, 81, 82, 83, 84 } };
		for (int tab = 0; tab < research.Length; tab++)
			foreach (int r in research[tab])
				Card<Btn_Planet>("Btn_Planet", r, main.UI_T_Inven_Reserch[tab], "BTN_UPGRADE", "UPN");
		for (int i = 1; i <= DataBaseScript.instance.MSHIP_MAX_NUM; i++)
		{
			// Ships 1–20 go in the first panel and 21–41 in the second; the book splits the same
			// way.
			Card<Btn_Mship>("Btn_Mship", i, main.Ob_UI_Middle_3_1[i <= 20 ? 0 : 1], "BTN_BUY", "BMS", "BTN_UPGRADE", "UMS", "BTN_SELECT", "SMS");
			Card<Lobby_Book_Mship>("Lobby_Book_Mship", i, main.UI_T_Inven_Book[i <= 20 ? 0 : 1]);
		}
		// Indexed by skill number, so entry 0 goes unused: skills 1–3 are in tab 0, 4–5 in tab 1,
		// 6–7 in tab 2 and 8–10 in tab 3.
		int[] skillTab = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 3 };
		for (int i = 1; i <= 10; i++)
			Card<Btn_Skill>("Btn_Skill", i, main.Ob_UI_Middle_3_2[skillTab[i]], "BTN_UPGRADE", "SKU").Skill_Index = skillTab[i] + 1;
		for (int i = 1; i <= 4; i++)
			Card<Btn_Skill_Buy>("Btn_Skill_Buy", i, main.Ob_UI_Middle_3_2[i - 1], "BTN_BUY", "SK_BUY");

		Transform packs = main.Ob_UI_Middle_5_1[1].transform, shopMaterial = main.Ob_UI_Middle_5_2[0].transform, free = main.UI_T_Inven_Shop[2].transform;
		// Each size gets a gold pack, a silver pack and a blue-gem button, named for example
		// Btn_goldpack10 and Btn_goldpack500.
		foreach (int gems in new[] { 10, 500 })
		{
			Fill(Add<Btn_goldpack>("Btn_goldpack" + gems, packs)).gemnum = gems;
			Fill(Add<Btn_sliverpack>("Btn_sliverpack" + gems, packs)).gemnum = gems;
			var alpha = Fill(Add<Btn_Alpha_Gold>("Btn_Alpha_Gold" + gems, packs));
			alpha.TSA = Btn_Alpha_Gold.Type_State_ALPHA.BLUEGEM;
			alpha.Value_Need = gems;
		}
		Fill(Add<Btn_Item_ship_material>(null, shopMaterial));
		var soul = Fill(Add<Btn_Alpha_Gold>("Btn_Alpha_Gold_Soul", shopMaterial));
		soul.TSA = Btn_Alpha_Gold.Type_State_ALPHA.SHIP_SOUL;
		soul.Value_Need = 10;
		Fill(Add<Btn_Unityads>("Btn_Unityads_Silver", free));
		Fill(Add<Btn_Unityads>("Btn_Unityads_Gold", free)).GoldForm = true;
	}

	/// <summary>The lobby's buttons in their panels: the tabs (those that a level lock holds given to it), the
	/// buttons that the scripts hold and show or hide, and the buttons that only the UI sends.</summary>
	static void Buttons(GameScript_Main main, Lobby_Tutorial tutorial, Shop_Script shop, Lobby_Btn_UnlockManager unlock,
		Coupon_Cymelix coupon, Adpopcon_Script offerwall, UnityAds_GSS videos)
	{
		GameObject[] inven = main.UI_OPEN_INVEN;
		// Each Tabs call makes buttons named METHOD.0 onward, so "tap selectbot.3" opens the ship
		// panel.
		BoxCollider[] bot = Tabs(main.UI_ALL, "selectbot", 8), turret = Tabs(inven[0], "SelectTurretInven", 4),
			research = Tabs(inven[1], "SelectReserchInven", 4), mship = Tabs(inven[2], "SelectMShipInven", 3),
			planet = Tabs(inven[3], "SelectPlanetInven", 3), shopTabs = Tabs(inven[4], "SelectShopInven", 3);
		Tabs(inven[5], "SelectOptionInven", 2);
		Tabs(inven[6], "SelectIShipInven", 2);
		Tabs(inven[7], "SelectBookInven", 2);
		Tabs(main.UI_T_Inven_MShip[0], "select_middle_3_1", 2);
		unlock.BTN_INTAP_COLLIDER = Tabs(main.UI_T_Inven_MShip[1], "select_middle_3_2", 4);
		Tabs(main.UI_T_Inven_Shop[0], "select_middle_5_1", 3);
		Tabs(main.UI_T_Inven_Shop[1], "select_middle_5_2", 3);
		Tabs(main.UI_T_Inven_Planet[0], "select_middle_8_1", 2);
		// Only these six bottom tabs can be locked; bot[5] and bot[7] are never locked. The lock
		// image counts given to Fill (6, 11, 4) match the collider lists.
		unlock.BTN_BOT_COLLIDER = new[] { bot[0], bot[1], bot[2], bot[3], bot[4], bot[6] };
		unlock.BTN_TAP_COLLIDER = new[] { turret[1], turret[2], turret[3], research[1], research[2], research[3], mship[1], mship[0], planet[1], planet[2], shopTabs[1] };
		Fill(unlock, "BTN_BOT_LOCKIMG", 6, "BTN_TAP_LOCKIMG", 11, "BTN_INTAP_LOCKIMG", 4);
		// The TP and LP plus buttons both send toreserch_tp.
		Sends(unlock.BTN_PLUS_TP, "toreserch_tp");
		Sends(unlock.BTN_PLUS_LP, "toreserch_tp");
		Under(inven[0], unlock.BTN_PLUS_TP);
		Under(inven[6], unlock.BTN_PLUS_LP);

		// The tutorial's buttons are the only ones here sent to the tutorial itself.
		Sends(tutorial.BTN_RIGHT, "toright", 0, tutorial);
		Sends(tutorial.BTN_LEFT, "toleft", 0, tutorial);
		Sends(tutorial.BTN_END, "toend", 0, tutorial);
		// Sends skill0 to skill3, each with number 0.
		for (int i = 0; i < 4; i++) Sends(main.UI_OB_SKILL[i], "skill" + i);
		Under(main.UI_ALL, main.UI_OB_SKILL);
		Button(main.UI_OPEN, "CloseUI", "CloseUI");
		Button(main.UI_REVIEW, "CloseUI", "CloseUI");
		Button(main.UI_PAUSE, "tox", "tox");
		Button(main.UI_PAUSE, "toexit", "toexit");
		Button(main.UI_SAVE, "tosave", "tosave");
		Button(main.UI_SAVE, "tox", "tox");
		foreach (var method in new[] { "toload", "toload_new", "load_data_new", "Check_Saved_Data", "load_cancel_new" })
			Button(main.UI_LOAD, method, method);

		// Options, then the saved game.
		GameObject[] option = main.UI_T_Inven_Option;
		foreach (var method in new[] { "Btn_DT", "Btn_GT", "Btn_Banner", "Btn_BGM", "Btn_EFFECTSOUND", "Btn_EFFECT2D", "Btn_HPBAR_VIEW" })
			Button(option[0], method, method);
		// The two frame-rate choices are Btn_Fps.0 and Btn_Fps.1.
		Tabs(option[0], "Btn_Fps", 2);
		foreach (var method in new[] { "to_s_save", "to_s_load", "resetall", "LoadThisScene" })
			Button(option[1], method, method);

		// Planet tab: stages (typed), prestige, planet battle, boss raid.
		Button(main.Ob_UI_Middle_8_1[0], "gospace", "gospace");
		Button(main.Ob_UI_Middle_8_1[1], "DeleteAllData", "DeleteAllData");
		// go_planet and go_bossraid, like gospace, are in Program.Typed, so a tap must give the
		// stage.
		Button(main.UI_T_Inven_Planet[1], "go_planet", "go_planet");
		Button(main.UI_T_Inven_Planet[2], "go_bossraid", "go_bossraid");

		// Shop: in-app packs, gem packs with the magnet, the offerwall; ship material and tickets; free rewards.
		for (int i = 0; i < shop.BTN_BUY_INAPP.Length; i++)
		{
			// Each in-app button sends its own index to the shop.
			Sends(shop.BTN_BUY_INAPP[i], "purchase_inapp", i, shop);
			Under(main.Ob_UI_Middle_5_1[0], shop.BTN_BUY_INAPP[i], shop.BTN_BUYED_INAPP[i]);
		}
		Tabs(main.Ob_UI_Middle_5_1[1], "buy_withgem", 4);
		Sends(main.BTN_MAG_BUY, "Buy_mag");
		Sends(main.BTN_MAG_EQUIPED, "mag_onoff");
		Under(main.Ob_UI_Middle_5_1[1], main.BTN_MAG_BUY, main.BTN_MAG_EQUIPED);
		Button(main.Ob_UI_Middle_5_1[2], "ViewFreeShop", "ViewFreeShop", 0, offerwall);
		GameObject material = main.Ob_UI_Middle_5_2[0], tickets = main.Ob_UI_Middle_5_2[2], free = main.UI_T_Inven_Shop[2];
		Button(material, "BUY_ship_material", "BUY_ship_material", 0, shop);
		// Named BUY_ship_material_gem.1 to .5; each sends its number to one shop method.
		for (int i = 1; i <= 5; i++) Button(material, "BUY_ship_material_gem." + i, "BUY_ship_material_gem", i, shop);
		Sends(shop.BTN_BUY_MATERIAL_ADS, "BUY_ship_material_ads", 0, shop);
		Sends(shop.BTN_BUY_MATERIAL_ADS2, "BUY_ship_material_ads2", 0, shop);
		Under(material, shop.BTN_BUY_MATERIAL_ADS, shop.BTN_TIME_MATERIAL_ADS, shop.BTN_BUY_MATERIAL_ADS2, shop.BTN_TIME_MATERIAL_ADS2);
		Button(tickets, "BUY_Ticket_planetbattle", "BUY_Ticket_planetbattle", 0, shop);
		Button(tickets, "BUY_Ticket_bossraid", "BUY_Ticket_bossraid", 0, shop);
		Sends(shop.BTN_BUY_Ticket_ADS, "BUY_ticket_ads", 0, shop);
		Sends(shop.BTN_BUY_Ticket_ADS2, "BUY_ticket_ads_2", 0, shop);
		Under(tickets, shop.BTN_BUY_Ticket_ADS, shop.BTN_TIME_Ticket_ADS, shop.BTN_BUY_Ticket_ADS2, shop.BTN_TIME_Ticket_ADS2,
			shop.Label_Price_Ticket_1.gameObject, shop.Label_Price_Ticket_2.gameObject);
		Sends(shop.BTN_BUY_FREEGEM20_ADS, "tovideo_20gem_popup", 0, shop);
		Under(free, shop.BTN_BUY_FREEGEM20_ADS);
		Button(main.UI_REWARD, "tovideo_20gem", "tovideo_20gem", 0, shop);
		for (int i = 0; i < 4; i++)
		{
			// The first three send Buy_GI_Video with their index; the fourth sends Buy_Buff_Video
			// with 3.
			Sends(main.BTN_GI_BUY[i], i < 3 ? "Buy_GI_Video" : "Buy_Buff_Video", i);
			Under(free, main.BTN_GI_BUY[i], main.BTN_GI_STREAM[i]);
		}
		// VideVideo_Unityads.0 pays silver and .1 gold, following UnityAds_GSS's 0-or-other rule.
		for (int i = 0; i < 2; i++) Button(free, "VideVideo_Unityads." + i, "VideVideo_Unityads", i, videos);
		Button(free, "tocou", "tocou", 0, coupon);
	}

	static void Under(GameObject parent, params GameObject[] children)
	{
		// SetParent with false keeps each child's local position.
		foreach (var c in children) c.transform.SetParent(parent.transform, false);
	}

	/// <summary>Tab buttons METHOD.0 .. METHOD.(count-1) under their panel; a tap sends METHOD with the tab's number.</summary>
	static BoxCollider[] Tabs(GameObject panel, string method, int count)
	{
		var tabs = new BoxCollider[count];
		// The colliders are returned so level locks can disable them.
		for (int i = 0; i < count; i++) tabs[i] = Button(panel, method + "." + i, method, i).GetComponent<BoxCollider>();
		return tabs;
	}

	/// <summary>A button of the game's UI, shown with its panel.</summary>
	static Btn_SendNum Button(GameObject panel, string name, string method, int number = 0, Component target = null)
	{
		return Sends(Obj(name, panel.transform), method, number, target);
	}

	/// <summary>Makes an object a button (with the collider that a tap and a level lock need): a tap sends
	/// METHOD with the number to the target, or to GameScript_Main when there is none.</summary>
	static Btn_SendNum Sends(GameObject go, string method, int number = 0, Component target = null)
	{
		var button = go.AddComponent<Btn_SendNum>();
		button.MethodName = method;
		button.SetNumThisNum(number);
		if (target != null) button.Target = target.gameObject;
		// Program.Tap refuses a tap when this collider is disabled.
		go.AddComponent<BoxCollider>();
		return button;
	}

	/// <summary>A card with its number and its buttons (field, GameScript_Main method, ...).</summary>
	static T Card<T>(string name, int number, GameObject parent, params string[] buttons) where T : MonoBehaviour
	{
		var card = Add<T>(name + number, parent.transform);
		// The number field depends on the card type: Numb for the book, Skill_Index for skill
		// buys, NUMTHIS otherwise; SetField also reaches non-public fields.
		SetField(card, typeof(T) == typeof(Lobby_Book_Mship) ? "Numb" : typeof(T) == typeof(Btn_Skill_Buy) ? "Skill_Index" : "NUMTHIS", number);
		for (int i = 0; i + 1 < buttons.Length; i += 2)
			SetField(card, buttons[i], Button(card.gameObject, card.name + "." + buttons[i], buttons[i + 1]).gameObject);
		// Runs after the buttons are set, so only the still-empty fields get placeholders.
		Fill(card, "Sprite_Flame", 2);
		// Price and lock labels sit on their button (named BUTTON.Label), seen only while it is.
		string[] onButton = typeof(T) == typeof(Btn_Planet) || typeof(T) == typeof(Btn_Skill) ? new[] { "Label_UpgradePrice", "BTN_UPGRADE" }
			: typeof(T) == typeof(Btn_Skill_Buy) ? new[] { "Label_Price", "BTN_BUY" }
			: typeof(T) == typeof(Lobby_Book_Mship) ? new string[0]
			: new[] { "Label_BuyPrice", "BTN_BUY", "Label_UpgradePrice", "BTN_UPGRADE", "Label_LockText", "BTN_LOCK" };
		for (int i = 0; i + 1 < onButton.Length; i += 2)
		{
			// Each pair is a label field, then its button field; both must be public, since
			// GetField is called without binding flags.
			var label = (Component)typeof(T).GetField(onButton[i]).GetValue(card);
			var button = (GameObject)typeof(T).GetField(onButton[i + 1]).GetValue(card);
			label.transform.SetParent(button.transform, false);
			label.name = button.name + ".Label";
		}
		return card;
	}

	static GameObject PlayerShip(bool inBattle)
	{
		// The player starts at (0, -3).
		var player = At(Add<Done_PlayerController>("Player"), 0f, -3f);
		player.inBattle = inBattle;
		player.speed = 5f;
		player.movespeed = 2;
		player.boundary = new Done_Boundary { xMin = -2f, xMax = 2f, zMin = -3.5f, zMax = -2.5f };
		player.gameObject.AddComponent<Rigidbody2D>();
		Fill(player);
		// Tapping the ship itself sends toskill_0 to its controller.
		Sends(player.gameObject, "toskill_0", 0, player);
		return player.gameObject;
	}

	/// <summary>Turret, fleet or item slots around the player; slot 0 is never set by the scripts.</summary>
	static GameObject[] Shooters(string name, int count, Transform parent)
	{
		var list = new GameObject[count];
		list[0] = Obj(name + "0", parent);
		for (int i = 1; i < count; i++)
			list[i] = At(Add<Turret_Shot>(name + i, parent), -2f + 4f * i / count, -2.5f).gameObject;
		return list;
	}

	static GameObject[] Ships(Transform parent)
	{
		var list = new GameObject[42];
		for (int i = 0; i < list.Length; i++) list[i] = Obj("MShip" + i, parent);
		return list;
	}

	// ---- shared by the lobby and the battle ----

	static void Shared()
	{
		Fill(Add<InGameEFManager>(), "SFX_Get_Item", 7).EF_ETC = new[] { Fx("EF_ETC0", 0.5f), Fx("EF_ETC1", 0.5f) };
		var ob = Add<InGameObManager>();
		ob.Ob_Enemy_Bim = new[] { EnemyShot("Bullet_Enemy") };
		// Array index matches ItemType except index 5, a bare effect with a life of 0.
		ob.Ob_Item = new[] { Item("Item_Gold", 0), Item("Item_Redgem", 1), Item("Item_Skill1", 2), Item("Item_Skill2", 3), Item("Item_Skill3", 4), Fx("Item_None", 0f), Item("Item_Planet", 6) };
		ob.Ob_Item_Ship = Item("Item_Ship", 7);
		ob.Ob_Item_Ship_0 = Item("Item_Ship_Soul", 8);
		ob.Ob_Skill = new[] { Fx("Skill0", 0.5f), Fx("Skill2_Freeze", 1f), Prefab<Skill_Missile>("Skill3_Missile", null) };
		// Plain shots get a rigidbody; lasers get a box 0.6 by 12 offset up by 6, so it reaches 12
		// units above the shooter.
		ob.Ob_Skill_Click = new[] { Shot<Bullet_S>("Passive_Shot", false), Shot<Bullet_Home>("Passive_Homing", false), Shot<Bullet_S>("Passive_Laser", true), Shot<Bullet_Home>("Passive_Homing_Laser", true) };
		// Turret_Shot spawns index 0, the damage number.
		ob.Ob_Text = new[] { Number("Text_Damage"), Number("Text_Gold"), Number("Text_Silver") };
		ob.ob_EF_2D = new[] { Fx("EF_GetItem", 0.5f), Fx("EF_2D_1", 0.5f), Fx("EF_Upgrade", 0.5f), Fx("EF_Buy", 0.5f) };
	}

	/// <summary>
	/// A prefab that Des_S removes after life seconds.
	/// </summary>
	static GameObject Fx(string name, float life) { return Prefab<Des_S>(name, d => d.TimeDes = life); }

	static GameObject Message(string name, string text)
	{
		// A message that shows its text for 1.5 seconds.
		return Prefab<Des_S>(name, d => { d.TimeDes = 1.5f; Add<UILabel>(name + ".Label", d.transform).text = text; });
	}

	static GameObject ShipMessage(string name)
	{
		// A ship message that Des_S removes after two seconds.
		return Prefab<UIEF_Get_Mship>(name, m => { Fill(m); m.gameObject.AddComponent<Des_S>().TimeDes = 2f; });
	}

	static GameObject Number(string name) { return Prefab<Text_Data>(name, t => Fill(t)); }

	static GameObject Item(string name, int type)
	{
		return Prefab<Item_Drop>(name, i => i.ItemType = type);
	}

	static GameObject Shot<T>(string name, bool laser) where T : Bullet_S
	{
		return Prefab<T>(name, b =>
		{
			b.Laser = laser;
			var box = b.gameObject.AddComponent<BoxCollider2D>();
			box.isTrigger = true;
			if (laser) { box.size = new Vector2(0.6f, 12f); box.offset = new Vector2(0f, 6f); }
			else b.gameObject.AddComponent<Rigidbody2D>();
		});
	}

	/// <summary>Gives an object a tag (ENEMY, PLANET), a trigger collider and a rigidbody.</summary>
	static void Body(Component c, string tag, float width, float height)
	{
		// Turret_Shot finds targets by component, not by these tags.
		c.gameObject.tag = tag;
		var box = c.gameObject.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(width, height);
		c.gameObject.AddComponent<Rigidbody2D>();
	}

	static GameObject EnemyShip(string name, bool golden)
	{
		return Prefab<Enemy_Ship>(name, e =>
		{
			e.Default_Hp = 50; e.Speed_Down = 1.5f; e.Speed = 1f; e.WaitTime = 4f;
			// A golden ship differs only by its GoldenShip flag.
			e.PersentItem = 20; e.PersentSkillItem = 5; e.GoldenShip = golden; e.BarExist = true;
			e.FX_DIE = Fx("FX_DIE", 0.5f);
			Fill(e);
			Body(e, "ENEMY", 0.6f, 0.6f);
		});
	}

	static GameObject Boss()
	{
		return Prefab<Enemy_Ship_Boss>("Enemy_Ship_Boss", e =>
		{
			e.Default_Hp = 150; e.Speed_Down = 1.5f; e.Speed = 1f; e.WaitTime = 20f; e.undeadTime = 2f;
			e.PersentItem = 100; e.PersentSkillItem = 30; e.BarExist = true;
			e.FX_DIE = Fx("FX_DIE_BOSS", 0.5f);
			var timer = Add<Text_Data>("Enemy_Ship_Boss.TimeBar", e.transform);
			// The boss's timer stays fixed on the boss instead of rising away.
			timer.Floating = false;
			Fill(timer);
			e.TimeBar = timer.gameObject;
			Fill(e);
			Body(e, "ENEMY", 1.2f, 1f);
		});
	}

	static GameObject EnemyShot(string name)
	{
		return Prefab<Bullet_Enemy>(name, b =>
		{
			// Hp 10 makes enemy shots targets for turrets in battle.
			b.DesTime = 6f; b.Speed = 100f; b.Damage = 1; b.Hp = 10;
			b.FX_HIT = Fx("FX_HIT", 0.3f);
			Body(b, "ENEMY", 0.2f, 0.2f);
		});
	}

	// ---- battle ----

	static void BattleScene()
	{
		// The battle reuses the lobby's shared prefabs.
		Shared();
		Fill(Add<InGameBgm_Battle>());
		Add<Hide_Banner>();
		var mission = Add<Mission_Manager>();
		mission.Ob_Enemy_Ship = new[] { BattleShip() };
		mission.Ob_Enemy_Stone = new[] { Stone() };
		mission.Ob_Boss_Planet = PlanetBoss();
		mission.Ob_Boss_BR = RaidBoss();
		var ui = Fill(Add<Game_Battle_UI>());
		// Result, clear and game-over panels start hidden.
		foreach (var panel in new[] { ui.OB_RESULT, ui.OB_CLEAR, ui.OB_GAMEOVER }) panel.SetActive(false);
		foreach (var label in new[] { ui.Label_Silver, ui.Label_Redgem, ui.Label_Planet, ui.Label_Mship, ui.Label_Mship_0 })
			label.transform.SetParent(ui.OB_RESULT.transform, false);
		Add<UILabel>("Game_Battle_UI.Label_Clear", ui.OB_CLEAR.transform).text = "STAGE CLEAR";
		Add<UILabel>("Game_Battle_UI.Label_GameOver", ui.OB_GAMEOVER.transform).text = "GAME OVER";
		// The planet sits at y -4.2 with a wide 6 by 1 body tagged PLANET.
		Body(At(Add<Planet_Battle>("Planet"), 0f, -4.2f), "PLANET", 6f, 1f);

		var game = Add<GameScript_Battle_Game>();
		Player = game.PlayerOb = PlayerShip(true);
		game.TurretOb = Shooters("Turret", 13, game.transform);
		game.ShipOb = Shooters("Fship", 9, game.transform);
		game.OB_ITEM_ETC = Shooters("Item", 9, game.transform);
		game.MShipOb = Ships(game.transform);
		Fill(game, "UI_OB_SKILL", 4);
		// Unlike the lobby's, these skill buttons send to the battle script.
		for (int i = 0; i < 4; i++) Sends(game.UI_OB_SKILL[i], "skill" + i, 0, game);
		Under(game.OB_BAR_BOSSHP, game.UI_BAR_BOSS_HP.gameObject, game.Label_Boss_Hp.gameObject);
		Under(game.OB_BAR_PLAYERHP, game.UI_BAR_PLAYER_HP.gameObject, game.Label_Player_Hp.gameObject);
		// The boss HP bar starts hidden.
		game.OB_BAR_BOSSHP.SetActive(false);
	}

	static GameObject BattleShip()
	{
		return Prefab<Enemy_Ship_battle>("Enemy_Ship_battle", e =>
		{
			e.Default_Hp = 50; e.Speed_Down = 1.5f; e.WaitTime = 1f; e.at_speed = 2.5f; e.BarExist = true;
			e.FX_DIE = Fx("FX_DIE", 0.5f);
			Fill(e);
			Body(e, "ENEMY", 0.6f, 0.6f);
		});
	}

	static GameObject Stone()
	{
		return Prefab<Enemy_stone_battle>("Enemy_stone_battle", e =>
		{
			e.Default_Hp = 30; e.Damage = 1; e.Speed_Down = 0.8f; e.BarExist = true;
			e.FX_DIE = Fx("FX_DIE", 0.5f);
			Fill(e);
			Body(e, "ENEMY", 0.5f, 0.5f);
		});
	}

	static GameObject PlanetBoss()
	{
		return Prefab<Enemy_Boss_Planet>("Enemy_Boss_Planet", e =>
		{
			e.Default_Hp = 1500; e.Speed_Move = 0.25f;
			Fill(e, "ThisSprite", 3);
			Body(e, "ENEMY", 1.5f, 1f);
		});
	}

	static GameObject RaidBoss()
	{
		return Prefab<Enemy_Boss_BR>("Enemy_Boss_BR", e =>
		{
			e.Default_Hp = 1000; e.Bim_Persent = 20; e.Speed_Move = 1f; e.Speed_Move_RL = 0.5f; e.at_speed = 3f; e.WaitTime = 1f;
			e.Bim = EnemyShot("Bullet_Enemy_Beam");
			Fill(e, "Bim_Pos", 2);
			// The two beam origins sit half a unit to each side below the boss's center.
			e.Bim_Pos[0].transform.localPosition = new Vector3(-0.5f, -0.5f, 0f);
			e.Bim_Pos[1].transform.localPosition = new Vector3(0.5f, -0.5f, 0f);
			Body(e, "ENEMY", 1.5f, 1f);
		});
	}
}
