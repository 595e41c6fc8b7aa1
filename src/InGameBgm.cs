/*
 * Lobby music: plays BGM on Start and on each SetBgm call, and stops it instead when the bgmoff
 * preference is 1.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour {

	public static InGameBgm instance;

	public AudioSource BGM;

	void Awake () {instance=this;}

	void Start ()
	{
		SetBgm();
	}

	public void SetBgm()
	{
		if(PlayerPrefs.GetInt("bgmoff")==1) BGM.Stop();
		else BGM.Play();
	}
}
