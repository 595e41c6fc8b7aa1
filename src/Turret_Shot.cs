/*
 * Turret targeting and firing. While the current scene's game runs, a shot timer advances each
 * frame, faster under skill 1. Once the timer reaches FireTime, the nearest living enemy below
 * TopY is hit for Damage, scaled by DataBaseScript's percentages. Damage and FireTime arrive as a
 * float array.
 */
using UnityEngine;
using System.Collections.Generic;

public class Turret_Shot : MonoBehaviour
{
	public float TopY = 4.5f;
	
	/// <summary>
	/// Stays 0 until a setting array arrives; FireTime is in seconds.
	/// </summary>
	private float Damage;
	private float FireTime = 1f;
	private float Stream_Time;
	
	/// <summary>
	/// Needs at least two elements: data_[0] is the damage, data_[1] the interval between shots.
	/// </summary>
	void SetTurretInput(float[] data_)
	{
		Damage = data_[0];
		FireTime = data_[1];
	}
	
	void SetTurretSetting(float[] data_)
	{
		SetTurretInput(data_);
	}
	
	void Update()
	{
		bool lobby_ = DataBaseScript.instance.STATE_GAME == 1;
		// In the lobby the timer only runs while the spawner is working; in battle only while
		// GameState is 0.
		if(lobby_ ? !Spwan_Manager.instance.Working_ : GameScript_Battle_Game.instance.GameState != 0)
		{
			return;
		}
		bool skill1_ = lobby_ ? GameScript_Main.instance.Skill_1 : GameScript_Battle_Game.instance.Skill_1;
		float rate_ = lobby_ ? GameScript_Main.instance.S1_FIRERATE : GameScript_Battle_Game.instance.S1_FIRERATE;
		// Under skill 1 time counts faster: with S1_FIRERATE 2 and FireTime 1, a shot comes every
		// 0.5 s.
		Stream_Time += skill1_ ? Time.deltaTime * rate_ : Time.deltaTime;
		if(Stream_Time < FireTime)
		{
			return;
		}
		// With no target the timer is not reset, so the first frame a target appears fires at
		// once.
		GameObject target_ = Nearest(transform.position, TopY);
		if(target_ != null)
		{
			Stream_Time = 0f;
			Shot(target_, lobby_);
		}
	}
	
	void Shot(GameObject target_, bool lobby_)
	{
		DataBaseScript db_ = DataBaseScript.instance;
		// Damage and attack-speed percentages add up: Damage 10 with 20 and 30 gives 10 × 150 /
		// 100 = 15.
		double dam_ = Damage * (100.0 + db_.Get_Dam_Persent_All() + db_.Get_Attack_Speed_Persent_All()) / 100.0;
		// Critical chance is a percent from 0 to 100; a crit bonus of 50 turns 15 into 22.5.
		if(Random.Range(0f, 100f) < db_.Get_Cri_Persent_All())
		{
			dam_ = dam_ * (100 + db_.Get_Cri_Damage_All()) / 100.0;
		}
		Vector3 pos_ = target_.transform.position;
		target_.SendMessage("Damaged", dam_, SendMessageOptions.DontRequireReceiver);
		
		if(lobby_)
		{
			GameScript_Main.instance.Skill_Stream_Hit();
		}
		else
		{
			GameScript_Battle_Game.instance.Skill_Stream_Hit();
		}
		
		// An unset GQ key reads 0, so damage numbers show unless GQ is 1.
		if(PlayerPrefs.GetInt("GQ") != 1)
		{
			GameObject text_ = Instantiate(InGameObManager.instance.Ob_Text[0], pos_, InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
			// The int cast truncates, so 22.5 is shown as 22.
			text_.SendMessage("SetTextData", (int)dam_, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Living enemies of the current scene below top_ (battle counts enemy shots too).
	/// </summary>
	public static List<GameObject> Enemies(float top_)
	{
		List<GameObject> list_ = new List<GameObject>();
		if(DataBaseScript.instance.STATE_GAME == 1)
		{
			Add(list_, FindObjectsOfType<Enemy_Ship>(), e => e.Hp, top_);
			Add(list_, FindObjectsOfType<Enemy_Ship_Boss>(), e => e.Hp, top_);
		}
		else
		{
			// Battle also counts enemy shots, so turrets shoot down bullets that still have HP.
			Add(list_, FindObjectsOfType<Enemy_Ship_battle>(), e => e.Hp, top_);
			Add(list_, FindObjectsOfType<Enemy_stone_battle>(), e => e.Hp, top_);
			Add(list_, FindObjectsOfType<Enemy_Boss_Planet>(), e => e.Hp, top_);
			Add(list_, FindObjectsOfType<Enemy_Boss_BR>(), e => e.Hp, top_);
			Add(list_, FindObjectsOfType<Bullet_Enemy>(), e => e.Hp, top_);
		}
		return list_;
	}
	
	/// <summary>
	/// The enemy types share no base class, so each call passes its own HP reader; only HP above 0
	/// and y strictly below top_ are kept.
	/// </summary>
	static void Add<T>(List<GameObject> list_, T[] found_, System.Func<T, double> hp_, float top_) where T : Component
	{
		foreach(T t_ in found_)
		{
			if(hp_(t_) > 0 && t_.transform.position.y < top_)
			{
				list_.Add(t_.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Keeps the first of equally near enemies and returns null when none qualify; each call
	/// searches the scene anew.
	/// </summary>
	public static GameObject Nearest(Vector3 pos_, float top_)
	{
		GameObject near_ = null;
		float dist_ = float.MaxValue;
		foreach(GameObject ob_ in Enemies(top_))
		{
			float d_ = Vector3.Distance(pos_, ob_.transform.position);
			if(d_ < dist_)
			{
				dist_ = d_;
				near_ = ob_;
			}
		}
		return near_;
	}
}
