/*
 * Endless lobby spawner. While working, every SpawnTime (sped up by MapSpeed) it spawns an enemy
 * at a random x, or a boss once KillMonster reaches killmonster_; it then spawns nothing until
 * DeathBoss or DefaultBoss clears the boss flag. Enemies and bosses take Nowspace as their level,
 * and a boss death advances Nowspace and saves.
 */
using UnityEngine;
using System.Collections;

public class Spwan_Manager : MonoBehaviour
{
	public static Spwan_Manager instance;
	
	public GameObject[] Ob_Enemy;
	public GameObject Ob_Boss;
	
	public int Nowspace;
	public bool Working_;
	public int KillMonster;
	public int killmonster_ = 10;
	public float MapSpeed = 1f;
	
	public float SpawnTime = 1.5f;
	public float WaitTime = 2f;
	public int GoldenPersent = 3;
	public float SpawnX = 2f;
	public float SpawnY = 6f;
	
	private float Stream_Time;
	private bool Boss_On;
	
	void Awake()
	{
		instance = this;
		Nowspace = Singleton<DataManager>.Instance.gameData.NowSpace;
	}
	
	void Start()
	{
		Working_ = true;
	}
	
	void Update()
	{
		if(Working_ == false || Boss_On == true)
		{
			return;
		}
		// Example: MapSpeed 2 makes a 1.5 s SpawnTime pass in 0.75 s.
		Stream_Time += Time.deltaTime * MapSpeed;
		if(Stream_Time < SpawnTime)
		{
			return;
		}
		Stream_Time = 0f;
		
		// KillMonster is never raised in this class, only reset.
		if(KillMonster >= killmonster_)
		{
			Boss_On = true;
			GameObject boss_ = Instantiate(Ob_Boss, new Vector3(0f, SpawnY, 0f), Quaternion.identity) as GameObject;
			boss_.GetComponent<Enemy_Ship_Boss>().SetLv(Nowspace);
		}
		else
		{
			// The last prefab is the rare one.
			int index_ = Random.Range(0, 100) < GoldenPersent ? Ob_Enemy.Length - 1 : Random.Range(0, Ob_Enemy.Length - 1);
			// Example: GoldenPersent 3 with 5 prefabs picks prefab 4 in about 3 of 100 spawns and
			// otherwise 0 to 3 evenly.
			Vector3 pos_ = new Vector3(Random.Range(-SpawnX, SpawnX), SpawnY, 0f);
			GameObject enemy_ = Instantiate(Ob_Enemy[index_], pos_, Quaternion.identity) as GameObject;
			enemy_.GetComponent<Enemy_Ship>().SetLv(Nowspace);
		}
	}
	
	public void DeathBoss()
	{
		Nowspace++;
		KillMonster = 0;
		Boss_On = false;
		GameScript_Main.instance.SaveAllData_InDataManager();
	}
	
	/// <summary>
	/// Resets the count without advancing Nowspace, so the same level's boss returns after
	/// killmonster_ more kills.
	/// </summary>
	public void DefaultBoss()
	{
		KillMonster = 0;
		Boss_On = false;
	}
	
	public void WaitNext()
	{
		StartCoroutine("WaitNextWave");
	}
	
	IEnumerator WaitNextWave()
	{
		// Spawning pauses for WaitTime, then the timer restarts from 0.
		Working_ = false;
		yield return new WaitForSeconds(WaitTime);
		Stream_Time = 0f;
		Working_ = true;
	}
}
