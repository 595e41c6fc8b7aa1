/*
 * Unhides the banner unless BuySuccess has stored "ad" as 1.
 */
using UnityEngine;

public class Out_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("ad") == 0)
        {
            Prime31.AdMobAndroid.hideBanner(false);
        }
	}
}
