using UnityEngine;

public class Admob_Main : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Expects FullAD_Ingame.instance to be set before this Start runs.
        FullAD_Ingame.instance.MakeBanner();
	}
}
