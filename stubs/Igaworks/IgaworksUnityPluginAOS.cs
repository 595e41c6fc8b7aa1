// Stand-in for the Igaworks SDK (Adbrix, Adpopcorn offerwall, coupons). Nothing is canned: the
// offers a player completed and the coupon codes the service knows are entered by the start program
// or a test, and the stand-in then calls the delegates the game assigned, as the service would.
using System;
using System.Collections.Generic;

namespace IgaworksUnityAOS
{
	public static class IgaworksUnityPluginAOS
	{
		public static Action OnClosedOfferwallPage;
		public static Action<string, string, string, string, string> OnGetRewardInfo;
		public static Action<bool, string> OnDidGiveRewardItemRequestResult;
		public static Action<string, int, string, long> OnSendCouponSucceed;
		public static Action<string> OnSendCouponFailed;
		public static bool initialized;

		public static void InitPlugin() { initialized = true; }

		public static class Common
		{
			public static bool sessionStarted;
			public static readonly List<string> firstTimeExperiences = new List<string>();

			public static void startApplication() { sessionStarted = true; }
			public static void endSession() { sessionStarted = false; }
			public static void setClientRewardEventListener() { }
			public static void firstTimeExperience(string name) { firstTimeExperiences.Add(name); }

			/// <summary>Hands every reward not yet confirmed to OnGetRewardInfo.</summary>
			public static void getClientPendingRewardItems()
			{
				foreach (var r in Adpopcorn.pending.ToArray())
					if (OnGetRewardInfo != null) OnGetRewardInfo(r.campaignKey, r.campaignName, r.quantity.ToString(), r.cv, r.rewardKey);
			}

			/// <summary>Confirms a reward as given: it is no longer pending.</summary>
			public static void didGiveRewardItem(string cv, string rewardKey)
			{
				bool found = Adpopcorn.pending.RemoveAll(r => r.rewardKey == rewardKey && r.cv == cv) > 0;
				if (OnDidGiveRewardItemRequestResult != null) OnDidGiveRewardItemRequestResult(found, rewardKey);
			}
		}

		public static class Adpopcorn
		{
			internal class Reward { public string campaignKey, campaignName, cv, rewardKey; public long quantity; }
			internal static readonly List<Reward> pending = new List<Reward>();
			public static bool offerwallOpen;

			public static void setAdpopcornOfferwallEventListener() { }
			public static void openOfferwall() { offerwallOpen = true; }

			/// <summary>The player closes the offerwall.</summary>
			public static void closeOfferwall()
			{
				if (!offerwallOpen) return;
				offerwallOpen = false;
				if (OnClosedOfferwallPage != null) OnClosedOfferwallPage();
			}

			/// <summary>The player completed an offer: its reward waits until the game asks for it.</summary>
			public static void CompleteOffer(string campaignKey, string campaignName, long quantity, string rewardKey)
			{
				pending.Add(new Reward { campaignKey = campaignKey, campaignName = campaignName, quantity = quantity, rewardKey = rewardKey, cv = "cv-" + rewardKey });
			}
		}

		public static class Coupon
		{
			class Known { public int itemKey; public string itemName; public long quantity; public bool used; }
			static readonly Dictionary<string, Known> known = new Dictionary<string, Known>();
			public static bool dialogOpen;

			public static void showCouponDialog(bool isOpen) { dialogOpen = isOpen; }

			/// <summary>A code the coupon service knows, with what it gives.</summary>
			public static void AddCoupon(string code, int itemKey, string itemName, long quantity)
			{
				known[code] = new Known { itemKey = itemKey, itemName = itemName, quantity = quantity };
			}

			/// <summary>The player types a code into the open coupon dialog.</summary>
			public static void EnterCode(string code)
			{
				if (!dialogOpen) return;
				dialogOpen = false;
				Known k;
				if (!known.TryGetValue(code, out k)) { if (OnSendCouponFailed != null) OnSendCouponFailed("Invalid coupon code"); return; }
				if (k.used) { if (OnSendCouponFailed != null) OnSendCouponFailed("Coupon already used"); return; }
				k.used = true;
				if (OnSendCouponSucceed != null) OnSendCouponSucceed("Coupon accepted", k.itemKey, k.itemName, k.quantity);
			}
		}
	}
}
