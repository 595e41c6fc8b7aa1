/*
 * Holds in-game effect objects and pickup sounds; Play_Sound_Get_Item plays sound numb_ unless the
 * effectoff preference is 1.
 */
using UnityEngine;

public class InGameEFManager : MonoBehaviour {

	public static InGameEFManager instance;

	public GameObject[] EF_ETC;
	public AudioSource[] SFX_Get_Item;

	void Awake () {instance=this;}

	public void Play_Sound_Get_Item(int numb_)
	{
		if(PlayerPrefs.GetInt("effectoff")!=1) SFX_Get_Item[numb_].Play();
	}
}
