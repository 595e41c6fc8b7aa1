/*
 * On start, either shows an interstitial through FullAD_Ingame or only requests one, depending on
 * Show_Ads.
 */
using UnityEngine;

public class Admob_Show : MonoBehaviour
{
    public bool Show_Ads = false;
	// Use this for initialization
	void Start () {
        if (Show_Ads == true)
            FullAD_Ingame.instance.ShowAds_Always();
        else
            FullAD_Ingame.instance.RequsetAds();
	}
}
