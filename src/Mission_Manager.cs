/*
 * Runs one battle stage. Awake reads the mode and stage from PlayerPrefs and derives the enemy
 * level and drop settings from them. Update spawns Enemy_Numb enemies, one every SpawnTime, waits
 * until all of them are gone, then spawns one boss. The boss's death reports a clear to
 * Game_Battle_UI. Nothing runs once GameState is non-zero or the boss is out.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mission_Manager : MonoBehaviour {

	public static Mission_Manager instance;

	public int MODE;
	public int STAGE;

	public GameObject[] Ob_Enemy_Ship;
	public GameObject[] Ob_Enemy_Stone;
	public GameObject Ob_Boss_Planet;
	public GameObject Ob_Boss_BR;

	public int Enemy_Numb = 20;
	public float SpawnTime = 1.5f;
	public float SpawnX = 2f;
	public float SpawnY = 6f;
	public int Lv_Stage = 10;
	public int Boss_Drop = 5;

	public bool BOSS_BOOL = false;
	public GameObject OB_MON_BOSS;

	public int material_1_Index;
	public int material_1_Persent;
	public int material_2_Index;
	public int material_2_Persent;

	int Lv;
	int Spawned;
	float Stream_Time;
	List<GameObject> Enemies = new List<GameObject>();

	void Awake()
	{
		instance = this;
		MODE = PlayerPrefs.GetInt("MODE");
		STAGE = PlayerPrefs.GetInt("STAGE");
		// Example: stage 3 with Lv_Stage 10 gives enemy level 30.
		Lv = STAGE * Lv_Stage;

		// Raid boss drops: material of one main ship, and an amount of ship soul (chances out of 10000).
		material_1_Index = 1 + STAGE % DataBaseScript.instance.MSHIP_MAX_NUM;
		// Example: with 5 main ships, stage 7 gives ship 3 at a chance of 1200 and
		// material_2_Index 17 at a chance of 6500; the chances reach the 10000 cap from stage 95
		// and from stage 14.
		material_1_Persent = Mathf.Min(10000, 500 + STAGE * 100);
		material_2_Index = 10 + STAGE;
		material_2_Persent = Mathf.Min(10000, 3000 + STAGE * 500);
	}

	void Update()
	{
		if (GameScript_Battle_Game.instance.GameState != 0 || BOSS_BOOL)
		{
			return;
		}
		if (Spawned < Enemy_Numb)
		{
			Stream_Time += Time.deltaTime;
			if (Stream_Time >= SpawnTime)
			{
				Stream_Time = 0;
				Spawn_Enemy();
			}
			return;
		}
		// Destroyed objects compare equal to null in Unity, so killed enemies drop out and the
		// boss comes only once every spawned enemy is gone.
		Enemies.RemoveAll(e => e == null);
		if (Enemies.Count == 0)
		{
			Spawn_Boss();
		}
	}

	void Spawn_Enemy()
	{
		// One draw covers both arrays, so each prefab has the same chance: 3 ships and 2 stones
		// give each prefab 1 in 5.
		int index_ = Random.Range(0, Ob_Enemy_Ship.Length + Ob_Enemy_Stone.Length);
		GameObject prefab_ = index_ < Ob_Enemy_Ship.Length ? Ob_Enemy_Ship[index_] : Ob_Enemy_Stone[index_ - Ob_Enemy_Ship.Length];
		GameObject enemy_ = Instantiate(prefab_, new Vector3(Random.Range(-SpawnX, SpawnX), SpawnY, 0f), Quaternion.identity) as GameObject;
		enemy_.SendMessage("SetLv", Lv);
		Enemies.Add(enemy_);
		Spawned++;
	}

	void Spawn_Boss()
	{
		Vector3 pos_ = new Vector3(0f, SpawnY, 0f);
		if (MODE == 0)
		{
			OB_MON_BOSS = Instantiate(Ob_Boss_Planet, pos_, Quaternion.identity) as GameObject;
			Enemy_Boss_Planet boss_ = OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>();
			boss_.SetLv(Lv);
			// The planet boss's look cycles through its sprites by stage, while the BR boss gets
			// the raw stage number.
			boss_.SetEnemyOb(STAGE % boss_.ThisSprite.Length);
			// Example: Boss_Drop 5 at stage 4 gives 20 red gems.
			boss_.Set_RedGem(Boss_Drop * STAGE);
		}
		else
		{
			OB_MON_BOSS = Instantiate(Ob_Boss_BR, pos_, Quaternion.identity) as GameObject;
			Enemy_Boss_BR boss_ = OB_MON_BOSS.GetComponent<Enemy_Boss_BR>();
			boss_.SetLv(Lv);
			boss_.SetEnemyOb(STAGE);
			boss_.Set_RedGem(Boss_Drop * STAGE);
		}
		// From here on, Update neither spawns nor checks the list.
		BOSS_BOOL = true;
		GameScript_Battle_Game.instance.Open_Boss_UI();
	}

	/// <summary>
	/// Closes the boss bar and reports the clear; Game_Clear ignores the report if the battle has
	/// already ended.
	/// </summary>
	public void Die_Monster_Boss()
	{
		GameScript_Battle_Game.instance.Close_Boss_UI();
		Game_Battle_UI.instance.Game_Clear();
	}
}
