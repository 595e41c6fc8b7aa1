/*
 * Shop rewarded videos. Each ViewViedeo method passes a Shop_Script reward to the static
 * ShowVideo. ShowVideo shows the placement, and UnityAds_GSS reuses it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_PELDERIX : MonoBehaviour {

	public static UnityAds_PELDERIX instance;

	public string PLACEMENT_ID = "rewardedVideo";

	void Awake () {instance=this;}

	/// <summary>
	/// Shop_Script.instance is read when the button runs, so the shop must exist by then.
	/// </summary>
	public void ViewViedeo_ticket() {ShowVideo(PLACEMENT_ID,Shop_Script.instance.BUY_ticket_ads_end);}
	public void ViewViedeo_ticket2() {ShowVideo(PLACEMENT_ID,Shop_Script.instance.BUY_ticket_ads_end_2);}
	public void ViewViedeo_draw_material() {ShowVideo(PLACEMENT_ID,Shop_Script.instance.BUY_ship_material_ads_end);}
	public void ViewViedeo_draw_material2() {ShowVideo(PLACEMENT_ID,Shop_Script.instance.BUY_ship_material_ads_end2);}
	public void ViewViedeo_20gem() {ShowVideo(PLACEMENT_ID,Shop_Script.instance.tovideo_20gem_end);}

	// The reward is given only for an ad watched to the end.
	public static void ShowVideo(string placement_, System.Action reward_)
	{
		// A skipped or failed ad calls nothing.
		Advertisement.Show(placement_,new ShowOptions {resultCallback=result_ => {if(result_==ShowResult.Finished) reward_();}});
	}
}
