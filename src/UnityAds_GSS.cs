/*
 * Lobby buttons that play a rewarded video through UnityAds_PELDERIX.ShowVideo and hand
 * GameScript_Main's reward over only after a finished view.
 */
using UnityEngine;

public class UnityAds_GSS : MonoBehaviour {

	public static UnityAds_GSS instance;

	public string PLACEMENT_ID = "rewardedVideo";

	void Awake () {instance=this;}

	public void VideVideo_Item(int numb_)
	{
		// numb_ is captured, so the reward gets the number of the tapped button.
		UnityAds_PELDERIX.ShowVideo(PLACEMENT_ID,() => GameScript_Main.instance.Get_Free_View_End(numb_));
	}

	public void VideVideo_Buff()
	{
		UnityAds_PELDERIX.ShowVideo(PLACEMENT_ID,GameScript_Main.instance.BuyGI_Video);
	}

	// The free silver (0) / gold (1) ad buttons that Btn_Unityads labels.
	public void VideVideo_Unityads(int gold_)
	{
		// The cast gives both branches one delegate type: 0 pays silver, any other value gold.
		UnityAds_PELDERIX.ShowVideo(PLACEMENT_ID,gold_==0 ? (System.Action)GameScript_Main.instance.GetUnityAds : GameScript_Main.instance.GetUnityAds_GOLD);
	}
}
