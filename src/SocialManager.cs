/*
 * Keeps one instance across scenes and links Google Play Games Services to the lobby. It submits
 * leaderboard scores and unlocks achievements by index into its id arrays, and forwards each
 * snapshot event as a message to GameScript_Main. Handlers are added in Awake and removed in
 * OnDestroy, and a duplicate copy is destroyed before it subscribes.
 */
using UnityEngine;
using Prime31;

public class SocialManager : MonoBehaviour {

	public static SocialManager instance;

	public string[] LEADERBOARD_ID = {"board_stage", "board_level", "board_dps"};
	// Stage 10, 50, 100, 200, 500 passed.
	public string[] ACHIEVEMENT_ID = {"achieve_stage_10", "achieve_stage_50", "achieve_stage_100",
		"achieve_stage_200", "achieve_stage_500"};

	void Awake ()
	{
		if(instance!=null) {Destroy(gameObject);return;}
		instance=this;
		DontDestroyOnLoad(gameObject);
		PlayGameServices.snapshotSaved+=snapshotSaved;
		PlayGameServices.snapshotLoaded+=snapshotLoaded;
		PlayGameServices.snapshotLoadFailed+=snapshotLoadFailed;
		PlayGameServices.snapshotListSelected+=snapshotListSelected;
		PlayGameServices.snapshotListCanceled+=snapshotListCanceled;
	}

	void OnDestroy ()
	{
		PlayGameServices.snapshotSaved-=snapshotSaved;
		PlayGameServices.snapshotLoaded-=snapshotLoaded;
		PlayGameServices.snapshotLoadFailed-=snapshotLoadFailed;
		PlayGameServices.snapshotListSelected-=snapshotListSelected;
		PlayGameServices.snapshotListCanceled-=snapshotListCanceled;
	}

	public void IGAWORKS_First(string name_)
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.firstTimeExperience(name_);
	}

	public void RankEnd(int board_, int score_)
	{
		// board_ must be 0 to 2; score_ is sent as given.
		PlayGameServices.submitScore(LEADERBOARD_ID[board_],score_);
	}

	public void AchieveEnd(int numb_)
	{
		// numb_ must be 0 to 4.
		PlayGameServices.unlockAchievement(ACHIEVEMENT_ID[numb_]);
	}

	// Snapshot results go to the lobby.
	void snapshotSaved(string name_) {ToLobby("saveend",null);}
	/// <summary>
	/// Only a successful load carries data, and the snapshot's JSON goes to the lobby's loadend
	/// method.
	/// </summary>
	void snapshotLoaded(string name_, string data_) {ToLobby("loadend",data_);}
	void snapshotLoadFailed(string name_) {ToLobby("loadend_error",null);}
	void snapshotListSelected(string name_) {ToLobby("load_data_new",null);}
	void snapshotListCanceled() {ToLobby("load_cancel_new",null);}

	void ToLobby(string method_, string data_)
	{
		// With DontRequireReceiver, an event that has no matching lobby method is dropped without
		// an error.
		GameScript_Main.instance.SendMessage(method_,data_,SendMessageOptions.DontRequireReceiver);
	}
}
