/*
 * Ends a battle, cleared or lost. The state is set at once, so Mission_Manager stops spawning.
 * After Gather_Time the result panel opens and the battle's loot is added to the GameData and
 * written to disk. After Return_Time the GamePlay scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class Game_Battle_UI : MonoBehaviour {

	public static Game_Battle_UI instance;

	/// <summary>
	/// Set true on a clear and never reset in this class.
	/// </summary>
	public bool cleargame_desall_enemy = false;

	public GameObject OB_RESULT;
	public GameObject OB_CLEAR;
	public GameObject OB_GAMEOVER;

	public UILabel Label_Silver;
	public UILabel Label_Redgem;
	public UILabel Label_Planet;
	public UILabel Label_Mship;
	public UILabel Label_Mship_0;

	public float Gather_Time = 3.5f;
	public float Return_Time = 3f;

	void Awake()
	{
		instance = this;
	}

	public void Game_Over()
	{
		StartCoroutine(End_Battle(false));
	}

	public void Game_Clear()
	{
		// Shots still in flight can kill the boss after a game over: that battle is already ended.
		if (GameScript_Battle_Game.instance.GameState != 0)
		{
			return;
		}
		cleargame_desall_enemy = true;
		StartCoroutine(End_Battle(true));
	}

	IEnumerator End_Battle(bool clear_)
	{
		GameScript_Battle_Game game_ = GameScript_Battle_Game.instance;
		// 1 means cleared and 2 means game over; any non-zero value makes Game_Clear and
		// Mission_Manager.Update do nothing.
		game_.GameState = clear_ ? 1 : 2;

		// Dropped items still fly to the player before the count is taken.
		yield return new WaitForSeconds(Gather_Time);

		OB_RESULT.SetActive(true);
		OB_CLEAR.SetActive(clear_);
		OB_GAMEOVER.SetActive(!clear_);
		Label_Silver.text = "" + game_.Get_Silver;
		Label_Redgem.text = "" + game_.Get_Redgem;
		Label_Planet.text = "" + game_.Get_Planet;
		Label_Mship.text = "" + game_.Get_Mship_Numb;
		Label_Mship_0.text = "" + game_.Get_Mship_0;

		GameData data_ = Singleton<DataManager>.Instance.gameData;
		int stage_ = Mission_Manager.instance.STAGE;
		// Loot is added whether the battle was cleared or lost; only the stage records need a
		// clear.
		data_.sliver += game_.Get_Silver;
		data_.gem_red += game_.Get_Redgem;
		data_.planet += game_.Get_Planet;
		// Get_Mship_Numb goes to the ship slot Mission_Manager picked for this stage, and
		// Get_Mship_0 goes to slot 0.
		data_.material_etc[Mission_Manager.instance.material_1_Index] += game_.Get_Mship_Numb;
		data_.material_etc[0] += game_.Get_Mship_0;
		// Example: clearing stage 7 in mode 0 with Maxstageclear_normal 5 raises the record to 7;
		// a later clear of stage 3 leaves it at 7.
		if (clear_ && Mission_Manager.instance.MODE == 0 && stage_ > data_.Maxstageclear_normal)
		{
			data_.Maxstageclear_normal = stage_;
		}
		if (clear_ && Mission_Manager.instance.MODE == 1 && stage_ > data_.Maxstageclear_hard)
		{
			data_.Maxstageclear_hard = stage_;
		}
		// The three values are cast to int for PlayerPrefs, so any fraction is dropped.
		PlayerPrefs.SetInt("skill_1_stream", (int)game_.S1_CT_Stream);
		PlayerPrefs.SetInt("skill_2_stream", (int)game_.S2_CT_Stream);
		PlayerPrefs.SetInt("skill_3_stream", (int)game_.S3_CT_Stream);
		Singleton<DataManager>.Instance.SaveData();

		yield return new WaitForSeconds(Return_Time);
		Application.LoadLevel("GamePlay");
	}
}
