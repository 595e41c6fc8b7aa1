using UnityEngine;

public class BGM_MANAGER : MonoBehaviour {

	public static BGM_MANAGER instance;

	public AudioSource[] BGM;
	public AudioSource[] SFX;

	void Awake ()
	{
		if(instance!=null) {Destroy(gameObject);return;}
		instance=this;
		DontDestroyOnLoad(gameObject);
	}

	// Plays the track PlayerPrefs "bgm" picks and mutes the effect sources under "effectoff".
	public void SetBgm()
	{
		int bgm_=PlayerPrefs.GetInt("bgm");
		for(int i=0;i<BGM.Length;i++)
		{
			if(i!=bgm_) BGM[i].Stop();
			else if(!BGM[i].isPlaying) BGM[i].Play();
		}
		bool mute_=PlayerPrefs.GetInt("effectoff")==1;
		foreach(AudioSource sfx_ in SFX) sfx_.mute=mute_;
	}
}
