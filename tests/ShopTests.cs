/*
 * Exercises the shop: tickets, material draws, paid packs, coupons, the offerwall, video rewards,
 * gem packs and banner ads. Tests reach buttons through the panel constants, assert the currency
 * changes and then restart to check the save. Buttons that are gone after a purchase or while a
 * wait runs make the runner print a not-found line, which the tests compare as text. The ad
 * counter in Advertisement.shown is read before the taps and compared after them, and GoogleIAB's
 * PayNextPurchaseForTest decides whether billing answers paid.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Headless;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Short names for the main script and the shop script, read at each use, so they follow a
	/// restart.
	/// </summary>
	static GameScript_Main M { get { return Play.Main; } }
	static Shop_Script Shop { get { return Shop_Script.instance; } }

	// Taps that open the shop at one of its panels (the item tab opens at level 14).
	const string Packs = "tap selectbot.4\ntap SelectShopInven.0\ntap select_middle_5_1.0\n", GemPacks = "tap selectbot.4\ntap SelectShopInven.0\ntap select_middle_5_1.1\n",
		Offerwall = "tap selectbot.4\ntap SelectShopInven.0\ntap select_middle_5_1.2\n", Material = "tap selectbot.4\ntap SelectShopInven.1\ntap select_middle_5_2.0\n",
		Tickets = "tap selectbot.4\ntap SelectShopInven.1\ntap select_middle_5_2.2\n", Free = "tap selectbot.4\ntap SelectShopInven.2\n";

	/// <summary>Ship materials 1..41 gained since the given copy: {ship id, amount}.</summary>
	static int[] Drawn(int[] before)
	{
		// Single throws unless exactly one ship's material changed, so each draw must give
		// material to one ship only.
		int id = Enumerable.Range(1, 41).Single(i => Play.Data.material_etc[i] != before[i]);
		return new[] { id, Play.Data.material_etc[id] - before[id] };
	}

	[Fact]
	public void TicketsCostFiftyBlueGemsAndNothingChangesWhenShort()
	{
		Play.SavedGame(14, d => { d.gem_blue = 120; });
		// 120 blue gems pay for one ticket of each kind at 50 each, leaving 20. The next two taps
		// fail and change nothing.
		Play.Run(Tickets + "tap BUY_Ticket_planetbattle\ntap BUY_Ticket_bossraid");
		Assert.Equal(20, M.bluegem);
		Assert.Equal(2, M.Ticket_1);
		Assert.Equal(2, M.Ticket_2);
		Play.Run("tap BUY_Ticket_planetbattle\ntap BUY_Ticket_bossraid");
		Assert.Equal(20, M.bluegem);
		Assert.Equal(4, M.Ticket_1 + M.Ticket_2);

		Play.Restart();
		Assert.Equal(20, M.bluegem);
		Assert.Equal(2, M.Ticket_2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MaterialDrawsTakeTenSoulsOrTheGemPriceAndShowTheShipOfTheStar()
	{
		// 15 souls (material 0) and 10049 blue gems. A soul draw uses 10 souls and gives 2 to 4
		// materials of one ship.
		Play.SavedGame(14, d => { d.material_etc[0] = 15; d.gem_blue = 10049; });
		int[] before = (int[])Play.Data.material_etc.Clone();
		string shown = Play.Run(Material + "tap BUY_ship_material\nshow");
		Assert.Equal(5, Play.Data.material_etc[0]);
		int[] got = Drawn(before);
		Assert.InRange(got[1], 2, 4);
		Assert.Contains("UIEF_GET_MSHIP_1.Label_Mship: " + EffectManager.ShipText(got[0]) + " +" + got[1], shown);
		before = (int[])Play.Data.material_etc.Clone();
		// 5 souls are below 10, so the second draw changes nothing.
		Play.Run(Material + "tap BUY_ship_material");
		Assert.Equal(before, Play.Data.material_etc);

		// The star-5 gem draw costs 10000, leaving 49, and gives 5 to 25 materials of one star-5
		// ship. With 49 left, the gem draw after it fails.
		Play.Run(Material + "tap BUY_ship_material_gem.5");
		Assert.Equal(49, M.bluegem);
		got = Drawn(before);
		Assert.Equal(5, DataTableManager.Instance.refMship[got[0]].ITEM_STAR);
		Assert.InRange(got[1], 5, 25);
		before = (int[])Play.Data.material_etc.Clone();
		Play.Run(Material + "tap BUY_ship_material_gem.1");
		Assert.Equal(49, M.bluegem);
		Assert.Equal(before, Play.Data.material_etc);

		Play.Restart();
		Assert.Equal(49, M.bluegem);
		Assert.Equal(before, Play.Data.material_etc);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InAppPacksAreGrantedOnlyWhenBillingAnswersPaid()
	{
		Play.SavedGame(14);
		// No tap reaches the grant itself, only the pack's button and billing.
		Assert.Equal("no object named Shop_Script on screen\nno object named BuySuccess on screen\n", Play.Run("tap Shop_Script BuySuccess 9\ntap BuySuccess 9"));
		// While billing does not answer paid, the pack logs an error and grants nothing.
		Assert.Contains("ERROR : Purchase not paid: gem_110", Play.Run(Packs + "tap Shop_Script.BTN_BUY_INAPP[0]\nshow"));
		Assert.Equal(0, M.bluegem);
		Assert.Equal(0, Play.Data.INAPP[0]);

		// Makes billing answer paid for the next purchase, which is the 110 gem pack.
		GoogleIAB.PayNextPurchaseForTest();
		Assert.Contains("GET 110 BLUE GEM", Play.Run(Packs + "tap Shop_Script.BTN_BUY_INAPP[0]\nshow"));
		Assert.Equal(110, M.bluegem);
		Assert.Equal(1, Play.Data.INAPP[0]);
		Assert.True(AdMobAndroid.bannerCreated && !AdMobAndroid.bannerHidden);

		// Pack 4: no banner, and the video rewards skip the ad.
		GoogleIAB.PayNextPurchaseForTest();
		Play.Run(Packs + "tap Shop_Script.BTN_BUY_INAPP[4]");
		Assert.Equal(1, Play.Data.INAPP[4]);
		Assert.True(AdMobAndroid.bannerHidden);
		Assert.False(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);
		Assert.True(Shop.BTN_BUYED_INAPP[4].activeSelf && !Shop.BTN_BUY_INAPP[4].activeSelf);
		// Ad count before the video taps; after pack 4 it must not grow.
		int ads = Advertisement.shown;
		M.Ticket_1 = 0;
		Play.Run(Tickets + "tap Shop_Script.BTN_BUY_Ticket_ADS\n" + Free + "tap GameScript_Main.BTN_GI_BUY[1]");
		Assert.Equal(ads, Advertisement.shown);
		Assert.Equal(1, M.Ticket_1);
		Assert.Equal(10, M.redgem);

		// The banner stays away after a battle, back in the lobby.
		Play.Run("tap selectbot.3\ntap SelectPlanetInven.1\ntap go_planet 1");
		// Waits up to 120 seconds for the battle to end and the lobby scene to load again.
		for (int t = 0; t < 120 && Application.loadedLevelName != "GamePlay"; t++) Play.Run("wait 1");
		Assert.Contains("ads: banner hidden", Play.Run("show"));

		// Resets the ad state so the check after the restart sees only what the start creates.
		AdMobAndroid.Reset();
		Play.Restart();
		Assert.Equal(110, M.bluegem);
		Assert.Equal(1, Play.Data.INAPP[0]);
		Assert.False(AdMobAndroid.bannerCreated);
		Assert.True(Shop.BTN_BUYED_INAPP[4].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CouponQuantitiesGivePacksTheShipOrGemsAndUnknownCodesShowTheError()
	{
		Play.NewGame();
		const string Coupon = Free + "tap tocou\ncoupon ";
		// Registers four codes with quantities 300, 850, 2050 and 25000.
		Play.Run("key back\ncoupon-known GEMS 300\ncoupon-known PACK8 850\ncoupon-known SHIP 2050\ncoupon-known BIG 25000");
		Assert.Contains("GET 300 BLUE GEM", Play.Run(Coupon + "GEMS\nshow"));
		Assert.Equal(300, Play.Data.gem_blue);
		Play.Run(Coupon + "PACK8");
		// PACK8 adds 3000 blue gems to the 300, 20 of material 39 and marks pack 8 as bought.
		Assert.Equal(3300, M.bluegem);
		Assert.Equal(20, Play.Data.material_etc[39]);
		Assert.Equal(1, Play.Data.INAPP[8]);
		Assert.Contains("Label_Mship: No.41 ", Play.Run(Coupon + "SHIP\nshow"));
		Assert.True(Play.Data.shiphave[41]);
		Assert.Equal(41, Play.Data.NowMShip);
		Play.Run(Coupon + "BIG");
		// The 25000 code changes no blue gems.
		Assert.Equal(3300, M.bluegem);
		Assert.Contains("ERROR : Invalid coupon code", Play.Run(Coupon + "NOSUCH\nshow"));
		Assert.Contains("ERROR : Invalid coupon code", Play.Run(Coupon + "\nshow"));
		Assert.Contains("ERROR : Coupon already used", Play.Run(Coupon + "GEMS\nshow"));
		Assert.Equal(3300, M.bluegem);

		Play.Restart();
		Assert.Equal(3300, M.bluegem);
		Assert.Equal(41, Play.Data.NowMShip);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OfferwallRewardsArePaidOnCloseOncePerRewardKey()
	{
		Play.NewGame();
		// A reward offered before the wall was opened is not paid when it closes.
		Play.Run("key back\noffer K1 300\nofferwall-close");
		Assert.Equal(0, M.bluegem);
		Assert.Contains("GET 300 BLUE GEM", Play.Run(Offerwall + "tap ViewFreeShop\nofferwall-close\nshow"));
		Assert.Equal(300, M.bluegem);
		Assert.Equal(300, Play.Data.gem_blue);

		Play.Restart();
		// After the restart K1 is not paid again, while K2 adds 40, giving 340.
		Play.Run(Offerwall + "tap ViewFreeShop\noffer K1 300\noffer K2 40\nofferwall-close");
		Assert.Equal(340, M.bluegem);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VideoRewardsAreGivenAfterTheAdAndTheirButtonsWaitAndComeBack()
	{
		// Both tickets start at 0, so the ticket videos have room to pay.
		Play.SavedGame(14, d => { d.NormalTicket = d.RaidTicket = 0; });
		int[] before = (int[])Play.Data.material_etc.Clone();
		int ads = Advertisement.shown;
		Play.Run(Tickets + "tap Shop_Script.BTN_BUY_Ticket_ADS\n" + Tickets + "tap Shop_Script.BTN_BUY_Ticket_ADS2\n" +
			Material + "tap Shop_Script.BTN_BUY_MATERIAL_ADS\n" + Material + "tap Shop_Script.BTN_BUY_MATERIAL_ADS2\n" + Free + "tap Shop_Script.BTN_BUY_FREEGEM20_ADS");
		// The free-gem button opens a dialog in State_OC 13, which tovideo_20gem answers.
		Assert.Equal(13, M.State_OC);
		Play.Run("tap tovideo_20gem\n" + Free + "tap GameScript_Main.BTN_GI_BUY[0]\n" + Free + "tap GameScript_Main.BTN_GI_BUY[1]\n" + Free +
			"tap GameScript_Main.BTN_GI_BUY[2]\n" + Free + "tap GameScript_Main.BTN_GI_BUY[3]\ntap VideVideo_Unityads.0\ntap VideVideo_Unityads.1");
		// Eleven ads: four shop video buttons, the free-gem dialog, four GI buttons and two video
		// buttons.
		Assert.Equal(ads + 11, Advertisement.shown);
		Assert.Equal(new[] { 1, 1, 30, 10, 3 }, new[] { M.Ticket_1, M.Ticket_2, M.bluegem, M.redgem, M.planet });
		Assert.Equal(100, M.sliver);
		Assert.Equal(100, M.gold);
		// The two material videos give 4 to 8 materials in total.
		Assert.InRange(Enumerable.Range(1, 41).Sum(i => Play.Data.material_etc[i] - before[i]), 4, 8);
		Assert.All(M.GI_ACTIVE, Assert.True);
		// Each button is off screen while it waits; its countdown is there instead.
		Assert.Contains("Label_Time_Ticket_Ads: 09:58", Play.Run(Tickets + "show"));
		Assert.Equal("no object named Shop_Script.BTN_BUY_Ticket_ADS on screen\n", Play.Run("tap Shop_Script.BTN_BUY_Ticket_ADS"));
		Assert.Equal("no object named Shop_Script.BTN_BUY_MATERIAL_ADS on screen\n", Play.Run(Material + "tap Shop_Script.BTN_BUY_MATERIAL_ADS"));
		Assert.Equal("no object named Shop_Script.BTN_BUY_FREEGEM20_ADS on screen\n", Play.Run(Free + "tap Shop_Script.BTN_BUY_FREEGEM20_ADS"));
		Assert.Equal(ads + 11, Advertisement.shown);

		// Waits and reward times survive a restart, then run out.
		Play.Restart();
		Assert.True(Shop.BTN_TIME_MATERIAL_ADS.activeSelf && M.GI_ACTIVE[0]);
		// Cuts the remaining waits to one second, so wait 2 runs them all out.
		for (int i = 0; i < 5; i++) DataStreamManager.instance.TimeBuff[i] = 1f;
		for (int i = 0; i < 4; i++) M.Lasttime_GI[i] = 1f;
		string shown = Play.Run(Tickets + "wait 2\nshow");
		Assert.DoesNotContain("Label_Time_", shown);
		Assert.All(DataStreamManager.instance.BuffBool, Assert.False);
		Assert.All(M.GI_ACTIVE, Assert.False);
		Assert.All(new[] { Shop.BTN_BUY_Ticket_ADS, Shop.BTN_BUY_Ticket_ADS2, Shop.BTN_BUY_MATERIAL_ADS, Shop.BTN_BUY_MATERIAL_ADS2, Shop.BTN_BUY_FREEGEM20_ADS }, b => Assert.True(b.activeSelf));

		// Full tickets: the ticket ad is refused, its button dimmed.
		Play.Run("tap Shop_Script.BTN_BUY_Ticket_ADS");
		// No ad is shown, the ticket stays at 1 and the button is dimmed to 0.3 alpha.
		Assert.Equal(ads + 11, Advertisement.shown);
		Assert.Equal(1, M.Ticket_1);
		Assert.Equal(0.3f, Shop.Sprite_Btn_Buy_Ticket_Ads.alpha);
		Assert.DoesNotContain("Label_GI_TIME", Play.Run(Free + "show"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GemPacksBuySilverOrGoldAndTheirLabelsShowTheAmounts()
	{
		Play.NewGame();
		M.bluegem = 520;
		// 520 blue gems: packs 1 and 3 spend 500 and give 100 silver. Packs 0, 2 and 2 then spend
		// the last 20 for 100 silver and 100 gold.
		Play.Run("key back\n" + GemPacks + "tap buy_withgem.1\ntap buy_withgem.3");
		Assert.Equal(new[] { 20.0, 100, 0 }, new[] { M.bluegem, M.sliver, M.gold });
		Play.Run("tap buy_withgem.0\ntap buy_withgem.2\ntap buy_withgem.2");
		Assert.Equal(new[] { 0.0, 200, 100 }, new[] { M.bluegem, M.sliver, M.gold });
		Assert.Equal(100, Play.Data.gold);

		M.bluegem = 10;
		// With 10 gems, after a wait, the 500 gold pack is listed dimmed and the 10 gem pack is
		// not.
		string shown = Play.Run(GemPacks + "wait 1.5\nshow");
		Assert.Contains("Btn_goldpack500.Label_SLIVER: +100 GOLD", shown);
		Assert.Contains("Btn_sliverpack10.Label_SLIVER: +100 SILVER", shown);
		// Single throws unless show prints exactly one dimmed line.
		Assert.Contains("Btn_Alpha_Gold500.Sprite_Btn", shown.Split('\n').Single(l => l.StartsWith("dimmed:")));
		Assert.DoesNotContain("Btn_Alpha_Gold10.Sprite_Btn", shown);
		Assert.Contains("Btn_Unityads_Gold.Label_SLIVER: +100 GOLD", Play.Run("tap SelectShopInven.2\nshow"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BannerIsMadeAtStartUnlessNoAdsVipOrLgAndTheInterstitialShowsBeforeBattle()
	{
		Play.NewGame();
		Assert.Contains("ads: banner shown phone_320x50", Play.Run("show"));
		Assert.True(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);
		// Btn_Banner switches to the smart banner, which the test expects again after the saved
		// restart.
		Play.Run("key back\ntap selectbot.5\ntap Btn_Banner");
		Assert.Equal(AdMobAndroidAd.smartBanner, AdMobAndroid.bannerType);
		Play.Data.playerLevel = 6;
		DataManager.Instance.SaveData();
		AdMobAndroid.Reset();
		Play.Restart();
		Assert.Equal(AdMobAndroidAd.smartBanner, AdMobAndroid.bannerType);

		Play.Run("tap selectbot.3\ntap SelectPlanetInven.1\ntap go_planet 1\nwait 1");
		Assert.Equal(Scenes.Battle, Application.loadedLevelName);
		// Entering a battle shows one interstitial and hides the banner.
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		Assert.True(AdMobAndroid.bannerHidden);

		Play.Restart();
		AdMobAndroid.Reset();
		// With VIP set, reloading the lobby creates no banner.
		Main_Vip.instance.Vip = true;
		Play.Run("tap selectbot.5\ntap SelectOptionInven.1\ntap LoadThisScene\nwait 0.1");
		Assert.False(AdMobAndroid.bannerCreated);
		Assert.False(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);

		try
		{
			// An LG device model gets no banner. finally restores the model, so tests that run
			// later see the default.
			SystemInfo.deviceModel = "LGE-H870";
			Play.NewGame();
			Assert.Contains("ads: banner none", Play.Run("show"));
		}
		finally { SystemInfo.deviceModel = "Headless Player"; }
		Assert.Empty(Engine.Errors);
	}
}
