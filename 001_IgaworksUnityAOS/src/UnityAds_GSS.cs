using UnityEngine;

public class UnityAds_GSS : MonoBehaviour {

	public static UnityAds_GSS instance;

	public string PLACEMENT_ID = "rewardedVideo";

	void Awake () {instance=this;}

	public void VideVideo_Item(int numb_)
	{
		UnityAds_PELDERIX.ShowVideo(PLACEMENT_ID,() => GameScript_Main.instance.Get_Free_View_End(numb_));
	}

	public void VideVideo_Buff()
	{
		UnityAds_PELDERIX.ShowVideo(PLACEMENT_ID,GameScript_Main.instance.BuyGI_Video);
	}
}
