/*
 * A falling enemy in battle mode that takes hits, rewards the player on death and damages a planet
 * on contact. SetLv sets the level and then derives hit points, silver reward and drop chances
 * from DataBaseScript. It must run before any hits, because Max_Hp is also set there and the
 * health bar divides by it. While GameScript_Battle_Game's GameState is 0 it moves down each frame
 * unless Skill_2 is on, which freezes it and shows EF_SKILL2. When Hp reaches zero it spawns the
 * death effect, pays silver, may drop an item and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Enemy_stone_battle : MonoBehaviour {
	
	
	public SpriteRenderer ThisSprite;
	
	public int Default_Hp=50;
	public int Damage=1;
	public int Lv;
	public double Hp;
	
	[HideInInspector]
	public double Max_Hp;
	private float hp_float;
	

	public float Speed_Down;
	public float WaitTime;
	
	
	float at_speed_stream=0f;
	public float at_speed=2.5f;

	[HideInInspector]
	public int getsliver;
	[HideInInspector]
	public int getredgem;
	[HideInInspector]
	public int redgem_persent;
	[HideInInspector]
	public int getplanet;
	[HideInInspector]
	public int planet_persent;
	
	
	public bool BarExist;
	public GameObject FX_DIE;
	public GameObject Ob_Bar;
	public Transform Bar_Size;
	
	int Phase=0;
	float StopYPos;

	public GameObject EF_SKILL2;
	
	float Speed_Down_N;
	float Speed_Down_Cold;
	
	
	
	public void SetLv(int GetLv_)
	{Lv=GetLv_;SetEnemyData();}
	
	void SetEnemyData()
	{
		Hp=DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Default_Hp,Lv);
		getsliver=DataBaseScript.instance.Get_Silver_by_Hp(Hp);
		// Each drop gives one item, and the chance of a drop is a percent from 0 to 100.
		getredgem=1;getplanet=1;
		redgem_persent=DataBaseScript.instance.Get_Drop_Persent_Redgem_by_enemy();
		planet_persent=DataBaseScript.instance.Get_Drop_Persent_planet_by_enemy();
		
		Max_Hp=Hp;
	}
	
	void Start() 
	{
		Phase=0;
		StopYPos=Random.Range(0.8f,1.3f);
		Speed_Down_N=Speed_Down;
		Speed_Down_Cold=0f;
	}
	
	void Update () 
	{
		if(GameScript_Battle_Game.instance.GameState==0)
		{
			MoveThis();
			if(GameScript_Battle_Game.instance.Skill_2){EF_SKILL2.SetActive(true);}
			else{EF_SKILL2.SetActive(false);}
		}
		CheckDefault();
	}


	
	void CheckDefault()
	{
		// This check runs every frame whatever the game state, so clearing the stage removes every
		// enemy.
		if(Game_Battle_UI.instance.cleargame_desall_enemy){StartCoroutine("DesThisOb");}
	}
	
	void MoveThis()
	{
		if(!GameScript_Battle_Game.instance.Skill_2)
		{
			transform.Translate(Vector3.down*Speed_Down*Time.deltaTime);
		}
	}
	
	void SetHpBar()
	{
		// The bar's x scale is the share of health left; for example Hp 25 of Max_Hp 50 gives 0.5.
		// A value of 0 under the hpbaroff key shows the bar, and any other value hides it.
		if(PlayerPrefs.GetInt("hpbaroff")==0)
		{
			if(BarExist)
			{
				Ob_Bar.SetActive(true);
				if(Hp>0){hp_float=(float)Hp/(float)Max_Hp;}else{hp_float=0;}
				Bar_Size.localScale=new Vector3(hp_float,1,1);			
			}
		}
		else
		{
			Ob_Bar.SetActive(false);
		}
	}
	
	void DropItem()
	{
		// Random.Range with ints leaves out the upper bound, so this rolls 1 to 100. A
		// redgem_persent of 30 drops on rolls 1 to 30, which is a 30% chance.
		int random=Random.Range(1,101);
		
		if(Mission_Manager.instance.MODE==0)
		{
			if(random<=redgem_persent)
			{
				GameObject Item =Instantiate(InGameObManager.instance.Ob_Item[1],transform.position,transform.rotation) as GameObject;
				Item.SendMessage("GetNum_",1,SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(Mission_Manager.instance.MODE==1)
		{
			if(random<=planet_persent)
			{
			}
		}		
	}
	
	public void Damaged(double Damage_)
	{
		// Each hit on a live stone, including an overkill hit, restarts the red flash, and the flash
		// can still run before the object is destroyed. Destroy takes effect at the end of the
		// frame, so a stone already dead takes no more hits.
		if(Hp<=0) return;
		Hp=Hp-Damage_;SetHpBar();StartCoroutine("RGBIMG");
		
		if(Hp<=0)
		{
			Instantiate(FX_DIE,transform.position,transform.rotation);
			GameScript_Battle_Game.instance.get_sliver(getsliver);
			// The floating silver number appears only while the TQ preference is 0.
			if(PlayerPrefs.GetInt("TQ")==0)
			{
				GameObject Ob_Text_=Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
				Ob_Text_.SendMessage("SetTextData",getsliver,SendMessageOptions.DontRequireReceiver);
			}
			DropItem();
			StartCoroutine("DesThisOb");
		}
	}
	
	IEnumerator RGBIMG()
	{
		ThisSprite.color=Color.red;
		yield return new WaitForSeconds(0.1f);
		ThisSprite.color=Color.white;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Hitting a planet passes this enemy's Damage to it and removes the enemy at once, with no
		// silver and no drop.
		if(other.tag=="PLANET")
		{
			other.gameObject.SendMessage("Damaged", Damage,SendMessageOptions.DontRequireReceiver);
			
			Instantiate(FX_DIE,transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}
	
	IEnumerator DesThisOb()
	{
		Destroy(gameObject);
		return null;
	}
	
	
}
