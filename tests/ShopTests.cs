using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Headless;
using Xunit;

public class ShopTests
{
	static GameScript_Main M { get { return Play.Main; } }
	static Shop_Script Shop { get { return Shop_Script.instance; } }

	/// <summary>Ship materials 1..41 gained since the given copy: {ship id, amount}.</summary>
	static int[] Drawn(int[] before)
	{
		int id = Enumerable.Range(1, 41).Single(i => Play.Data.material_etc[i] != before[i]);
		return new[] { id, Play.Data.material_etc[id] - before[id] };
	}

	[Fact]
	public void TicketsCostFiftyBlueGemsAndNothingChangesWhenShort()
	{
		Play.NewGame();
		M.bluegem = 120;
		Play.Run("tap Shop_Script BUY_Ticket_planetbattle\ntap Shop_Script BUY_Ticket_bossraid");
		Assert.Equal(20, M.bluegem);
		Assert.Equal(2, M.Ticket_1);
		Assert.Equal(2, M.Ticket_2);
		Play.Run("tap Shop_Script BUY_Ticket_planetbattle\ntap Shop_Script BUY_Ticket_bossraid");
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
		Play.NewGame();
		Play.Data.material_etc[0] = 15;
		int[] before = (int[])Play.Data.material_etc.Clone();
		string shown = Play.Run("tap Shop_Script BUY_ship_material\nshow");
		Assert.Equal(5, Play.Data.material_etc[0]);
		int[] got = Drawn(before);
		Assert.InRange(got[1], 2, 4);
		Assert.Contains("UIEF_GET_MSHIP_1.Label_Mship: " + EffectManager.ShipText(got[0]) + " +" + got[1], shown);
		before = (int[])Play.Data.material_etc.Clone();
		Play.Run("tap Shop_Script BUY_ship_material");
		Assert.Equal(before, Play.Data.material_etc);

		M.bluegem = 10049;
		Play.Run("tap Shop_Script BUY_ship_material_gem 5");
		Assert.Equal(49, M.bluegem);
		got = Drawn(before);
		Assert.Equal(5, DataTableManager.Instance.refMship[got[0]].ITEM_STAR);
		Assert.InRange(got[1], 5, 25);
		before = (int[])Play.Data.material_etc.Clone();
		Play.Run("tap Shop_Script BUY_ship_material_gem 1");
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
		Play.NewGame();
		Assert.Contains("ERROR : Purchase not paid: gem_110", Play.Run("tap Shop_Script purchase_inapp 0\nshow"));
		Assert.Equal(0, M.bluegem);
		Assert.Equal(0, Play.Data.INAPP[0]);

		GoogleIAB.PayNextPurchaseForTest();
		Assert.Contains("GET 110 BLUE GEM", Play.Run("tap Shop_Script purchase_inapp 0\nshow"));
		Assert.Equal(110, M.bluegem);
		Assert.Equal(1, Play.Data.INAPP[0]);
		Assert.True(AdMobAndroid.bannerCreated && !AdMobAndroid.bannerHidden);

		// Pack 4: no banner, and the video rewards skip the ad.
		GoogleIAB.PayNextPurchaseForTest();
		Play.Run("tap Shop_Script purchase_inapp 4");
		Assert.Equal(1, Play.Data.INAPP[4]);
		Assert.True(AdMobAndroid.bannerHidden);
		Assert.False(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);
		Assert.True(Shop.BTN_BUYED_INAPP[4].activeSelf && !Shop.BTN_BUY_INAPP[4].activeSelf);
		int ads = Advertisement.shown;
		M.Ticket_1 = 0;
		Play.Run("tap Shop_Script BUY_ticket_ads\ntap GameScript_Main Buy_GI_Video 1");
		Assert.Equal(ads, Advertisement.shown);
		Assert.Equal(1, M.Ticket_1);
		Assert.Equal(10, M.redgem);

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
		Play.Run("key back\ncoupon-known GEMS 300\ncoupon-known PACK8 850\ncoupon-known SHIP 2050\ncoupon-known BIG 25000");
		Assert.Contains("GET 300 BLUE GEM", Play.Run("tap Coupon_Cymelix tocou\ncoupon GEMS\nshow"));
		Assert.Equal(300, Play.Data.gem_blue);
		Play.Run("tap Coupon_Cymelix tocou\ncoupon PACK8");
		Assert.Equal(3300, M.bluegem);
		Assert.Equal(20, Play.Data.material_etc[39]);
		Assert.Equal(1, Play.Data.INAPP[8]);
		Assert.Contains("Label_Mship: No.41 ", Play.Run("tap Coupon_Cymelix tocou\ncoupon SHIP\nshow"));
		Assert.True(Play.Data.shiphave[41]);
		Assert.Equal(41, Play.Data.NowMShip);
		Play.Run("tap Coupon_Cymelix tocou\ncoupon BIG");
		Assert.Equal(3300, M.bluegem);
		Assert.Contains("ERROR : Invalid coupon code", Play.Run("tap Coupon_Cymelix tocou\ncoupon NOSUCH\nshow"));
		Assert.Contains("ERROR : Coupon already used", Play.Run("tap Coupon_Cymelix tocou\ncoupon GEMS\nshow"));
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
		Play.Run("offer K1 300\nofferwall-close");
		Assert.Equal(0, M.bluegem);
		Assert.Contains("GET 300 BLUE GEM", Play.Run("tap Adpopcon_Script ViewFreeShop\nofferwall-close\nshow"));
		Assert.Equal(300, M.bluegem);
		Assert.Equal(300, Play.Data.gem_blue);

		Play.Restart();
		Play.Run("tap Adpopcon_Script ViewFreeShop\noffer K1 300\noffer K2 40\nofferwall-close");
		Assert.Equal(340, M.bluegem);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VideoRewardsAreGivenAfterTheAdAndTheirButtonsWaitAndComeBack()
	{
		Play.NewGame();
		M.Ticket_1 = M.Ticket_2 = 0;
		int[] before = (int[])Play.Data.material_etc.Clone();
		int ads = Advertisement.shown;
		Play.Run("key back\ntap Shop_Script BUY_ticket_ads\ntap Shop_Script BUY_ticket_ads_2\ntap Shop_Script BUY_ship_material_ads\n" +
			"tap Shop_Script BUY_ship_material_ads2\ntap Shop_Script tovideo_20gem_popup");
		Assert.Equal(13, M.State_OC);
		Play.Run("tap Shop_Script tovideo_20gem\ntap GameScript_Main Buy_GI_Video 0\ntap GameScript_Main Buy_GI_Video 1\n" +
			"tap GameScript_Main Buy_GI_Video 2\ntap GameScript_Main Buy_Buff_Video\ntap UnityAds_GSS VideVideo_Unityads 0\ntap UnityAds_GSS VideVideo_Unityads 1");
		Assert.Equal(ads + 11, Advertisement.shown);
		Assert.Equal(new[] { 1, 1, 30, 10, 3 }, new[] { M.Ticket_1, M.Ticket_2, M.bluegem, M.redgem, M.planet });
		Assert.Equal(100, M.sliver);
		Assert.Equal(100, M.gold);
		Assert.InRange(Enumerable.Range(1, 41).Sum(i => Play.Data.material_etc[i] - before[i]), 4, 8);
		Assert.All(M.GI_ACTIVE, Assert.True);
		Assert.All(new[] { Shop.BTN_TIME_Ticket_ADS, Shop.BTN_TIME_Ticket_ADS2, Shop.BTN_TIME_MATERIAL_ADS, Shop.BTN_TIME_MATERIAL_ADS2 }, b => Assert.True(b.activeSelf));
		Assert.False(Shop.BTN_BUY_FREEGEM20_ADS.activeSelf);
		Assert.Contains("Label_Time_Ticket_Ads: 09:59", Play.Run("show"));

		// Full tickets: the ticket ad is refused, its button dimmed.
		Play.Run("tap Shop_Script BUY_ticket_ads");
		Assert.Equal(ads + 11, Advertisement.shown);
		Assert.Equal(1, M.Ticket_1);
		Assert.Equal(0.3f, Shop.Sprite_Btn_Buy_Ticket_Ads.alpha);

		// Waits and reward times survive a restart, then run out.
		Play.Restart();
		Assert.True(Shop.BTN_TIME_MATERIAL_ADS.activeSelf && M.GI_ACTIVE[0]);
		for (int i = 0; i < 5; i++) DataStreamManager.instance.TimeBuff[i] = 1f;
		for (int i = 0; i < 4; i++) M.Lasttime_GI[i] = 1f;
		string shown = Play.Run("wait 2\nshow");
		Assert.DoesNotContain("Label_Time_", shown);
		Assert.DoesNotContain("Label_GI_TIME", shown);
		Assert.All(DataStreamManager.instance.BuffBool, Assert.False);
		Assert.All(M.GI_ACTIVE, Assert.False);
		Assert.All(new[] { Shop.BTN_BUY_Ticket_ADS, Shop.BTN_BUY_Ticket_ADS2, Shop.BTN_BUY_MATERIAL_ADS, Shop.BTN_BUY_MATERIAL_ADS2, Shop.BTN_BUY_FREEGEM20_ADS }, b => Assert.True(b.activeSelf));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GemPacksBuySilverOrGoldAndTheirLabelsShowTheAmounts()
	{
		Play.NewGame();
		M.bluegem = 520;
		Play.Run("key back\ntap GameScript_Main buy_withgem 1\ntap GameScript_Main buy_withgem 3");
		Assert.Equal(new[] { 20.0, 100, 0 }, new[] { M.bluegem, M.sliver, M.gold });
		Play.Run("tap GameScript_Main buy_withgem 0\ntap GameScript_Main buy_withgem 2\ntap GameScript_Main buy_withgem 2");
		Assert.Equal(new[] { 0.0, 200, 100 }, new[] { M.bluegem, M.sliver, M.gold });
		Assert.Equal(100, Play.Data.gold);

		M.bluegem = 10;
		string shown = Play.Run("tap GameScript_Main selectbot 4\ntap GameScript_Main SelectShopInven 0\ntap GameScript_Main select_middle_5_1 1\nwait 1.5\nshow");
		Assert.Contains("Btn_goldpack500.Label_SLIVER: +100 GOLD", shown);
		Assert.Contains("Btn_sliverpack10.Label_SLIVER: +100 SILVER", shown);
		Assert.Contains("Btn_Alpha_Gold500.Sprite_Btn", shown.Split('\n').Single(l => l.StartsWith("dimmed:")));
		Assert.DoesNotContain("Btn_Alpha_Gold10.Sprite_Btn", shown);
		Assert.Contains("Btn_Unityads_Gold.Label_SLIVER: +100 GOLD", Play.Run("tap GameScript_Main SelectShopInven 2\nshow"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BannerIsMadeAtStartUnlessNoAdsVipOrLgAndTheInterstitialShowsBeforeBattle()
	{
		Play.NewGame();
		Assert.Contains("ads: banner shown phone_320x50", Play.Run("show"));
		Assert.True(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);
		Play.Run("key back\ntap GameScript_Main Btn_Banner");
		Assert.Equal(AdMobAndroidAd.smartBanner, AdMobAndroid.bannerType);
		AdMobAndroid.Reset();
		Play.Restart();
		Assert.Equal(AdMobAndroidAd.smartBanner, AdMobAndroid.bannerType);

		Play.Run("tap GameScript_Main go_planet 1\nwait 1");
		Assert.Equal(Scenes.Battle, Application.loadedLevelName);
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		Assert.True(AdMobAndroid.bannerHidden);

		Play.Restart();
		AdMobAndroid.Reset();
		Main_Vip.instance.Vip = true;
		Play.Run("tap GameScript_Main LoadThisScene\nwait 0.1");
		Assert.False(AdMobAndroid.bannerCreated);
		Assert.False(GameScript_UI_Lobby.instance.BANNER_TOP.activeSelf);

		try
		{
			SystemInfo.deviceModel = "LGE-H870";
			Play.NewGame();
			Assert.Contains("ads: banner none", Play.Run("show"));
		}
		finally { SystemInfo.deviceModel = "Headless Player"; }
		Assert.Empty(Engine.Errors);
	}
}
