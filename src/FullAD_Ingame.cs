/*
 * Singleton that runs AdMob interstitials and the top banner through the Prime31 Android plugin.
 * Awake publishes the instance, picks the Android interstitial unit and checks the device model,
 * and Start then requests an interstitial. Ads are displayed only while gameData.INAPP[4] is zero
 * and Main_Vip reports no VIP. A device model beginning with "LGE" disables the banner.
 */
using UnityEngine;
using System.Collections;

public class FullAD_Ingame : MonoBehaviour {

    public static FullAD_Ingame instance;

    public int PersentAds;

    #region Admob
    
    public string InterstitalADMOB;
    #endregion Admob
    #region Admob_IOS
    public string InterstitalADMOB_ios;
    #endregion Admob_IOS


    private string AdsUnitId;
    private bool ActiveAds = false;
    public float StartTimeAds;
    public float StreamTimeAds;

    #region banner
    public bool Banner_Disable = false;
    public string String_Device_Name;
    public string String_Full;


    public string BannerAdmob = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string BannerAdmob_IOS = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    void Check_Device()
    {
        String_Full = SystemInfo.deviceModel;

        // Only the first three characters are compared; a model string shorter than three
        // characters makes Substring throw ArgumentOutOfRangeException.
        String_Device_Name = String_Full.Substring(0, 3);
        if (String_Device_Name == "LGE")
        {
            Banner_Disable = true;
        }
    }
    #endregion banner


    void Awake () {
        instance = this;
        AdsUnitId = InterstitalADMOB;
        Check_Device();
        
	}

    void Start()
    {
        RequsetAds();
    }

    public void RequsetAds()
    {
        // Skips the request while an ad is already loaded, so repeated calls keep the ready one.
        if (Prime31.AdMobAndroid.isInterstitialReady() == false)
        {
            Prime31.AdMobAndroid.requestInterstitial(AdsUnitId);
        }
    }

    public void ShowAds_Always()
    {
        if (Prime31.AdMobAndroid.isInterstitialReady() == true)
        {
            if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0 && Main_Vip.instance.Vip == false)
                Prime31.AdMobAndroid.displayInterstitial();
        }
        else
        {
            // Nothing is shown on this call; the ad loaded here appears on a later call.
            RequsetAds();
        }
    }

    IEnumerator ReceiveAD()
    {
        // Waits one frame at a time until an ad is loaded, then displays it without the INAPP or
        // VIP check.
        while (!Prime31.AdMobAndroid.isInterstitialReady())
        {
            yield return null;
        }

        // When ad is ready, we show it
        Prime31.AdMobAndroid.displayInterstitial();
    }

    public void HideBanner()
    {
        Prime31.AdMobAndroid.hideBanner(true);
    }

    public void OutBanner()
    {
        Prime31.AdMobAndroid.hideBanner(false);
    }

    public void MakeBanner()
    {
        if (Banner_Disable == false)
        {
            if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0 && Main_Vip.instance.Vip == false)
            {
                // A missing "ad_banner" key reads as 0, which gives the fixed 320x50 size; any
                // other value uses a smart banner.
                if (PlayerPrefs.GetInt("ad_banner") == 0)
                {
                    Prime31.AdMobAndroid.createBanner(BannerAdmob, AdMobAndroidAd.phone_320x50, AdMobAdPlacement.TopCenter);
                }
                else
                {
                    Prime31.AdMobAndroid.createBanner(BannerAdmob, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
                }
            }
        }
    }
}
