/*
 * Fills the lobby's information panel from the saved GameData: play time formatted by
 * DataBaseScript, kill count and best stage, plus the value Get_Data_Dps_All_Added returns,
 * formatted as a gold number.
 */
using UnityEngine;

public class Lobby_Infor_UI : MonoBehaviour {

	public static Lobby_Infor_UI instance;

	public UILabel Label_PlayTime;
	public UILabel Label_KillMonster;
	public UILabel Label_MaxStage;
	public UILabel Label_Dps;

	void Awake () {instance=this;}

	public void SetUI_Infor()
	{
		GameData data_=Singleton<DataManager>.Instance.gameData;
		Label_PlayTime.text=DataBaseScript.instance.SecondToTime_3(data_.Infor_PlayTime);
		Label_KillMonster.text=""+data_.Infor_KillMonster;
		Label_MaxStage.text=""+data_.Maxstageclear;
		Label_Dps.text=DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Data_Dps_All_Added());
	}
}
