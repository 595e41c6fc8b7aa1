/*
 * Battle music: Start plays it unless bgmoff is 1, and OFFBGM stops it whatever the setting.
 */
using UnityEngine;

public class InGameBgm_Battle : MonoBehaviour {

	public static InGameBgm_Battle instance;

	public AudioSource BGM;

	void Awake () {instance=this;}

	void Start ()
	{
		if(PlayerPrefs.GetInt("bgmoff")!=1) BGM.Play();
	}

	public void OFFBGM()
	{
		BGM.Stop();
	}
}
