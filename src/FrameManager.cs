using UnityEngine;

public class FrameManager : MonoBehaviour {

	public static FrameManager instance;

	public int[] FPS = {30, 60};

	void Awake ()
	{
		// 0_Logo is loaded again after a reset: the manager kept from before stays.
		if(instance!=null) {Destroy(gameObject);return;}
		instance=this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetFrame()
	{
		Application.targetFrameRate=FPS[PlayerPrefs.GetInt("fps")];
	}
}
