/*
 * Keeps one instance across scene loads and destroys any later copy. It holds the Vip flag, which
 * hides the lobby's top banner, and the product ids.
 */
using UnityEngine;

public class Main_Vip : MonoBehaviour {

	public static Main_Vip instance;

	public bool Vip = false;
	public string KEY_INAPP_END = "";
	public string[] INAPP_STRING_END = {"gem_110", "gem_600", "gem_1300", "gem_7500", "pack_noads",
		"pack_starter", "gem_2000", "gem_20000", "pack_mship", "pack_planet"};

	void Awake ()
	{
		if(instance!=null) {Destroy(gameObject);return;}
		instance=this;
		DontDestroyOnLoad(gameObject);
	}
}
