// Stand-in for the Prime31 AdMob plugin: keeps the banner and interstitial state; no ads are shown.
namespace Prime31
{
	public static class AdMobAndroid
	{
		public static bool bannerCreated;
		public static bool bannerHidden;
		public static AdMobAndroidAd bannerType;
		public static AdMobAdPlacement bannerPlacement;
		public static string interstitialUnitId;
		public static int interstitialsShown;
		static bool interstitialReady;

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			bannerCreated = true;
			bannerHidden = false;
			bannerType = type;
			bannerPlacement = placement;
		}
		public static void hideBanner(bool shouldHide) { bannerHidden = shouldHide; }
		/// <summary>The stand-in has an interstitial ready as soon as one is asked for.</summary>
		public static void requestInterstitial(string adUnitId) { interstitialUnitId = adUnitId; interstitialReady = true; }
		public static bool isInterstitialReady() { return interstitialReady; }
		public static void displayInterstitial()
		{
			if (!interstitialReady) return;
			interstitialReady = false;
			interstitialsShown++;
		}
		public static void Reset() { bannerCreated = bannerHidden = interstitialReady = false; interstitialsShown = 0; }
	}
}

public enum AdMobAndroidAd { phone_320x50, smartBanner }
public enum AdMobAdPlacement { TopCenter }
