using UnityEngine;

public class Hide_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Passing true hides the AdMob banner. Out_Banner passes false to show it.
        Prime31.AdMobAndroid.hideBanner(true);
	}
}
