/*
 * Drives a regular enemy. SetLv fills hit points and rewards from the data tables. Update then
 * moves the ship down to a random stop height, waits WaitTime, and slides it off one side, holding
 * still while GameScript_Main's Skill_2 is on. Damaged lowers Hp, refreshes the bar, flashes red
 * and halts movement briefly; at zero it pays sliver and exp, rolls drops and destroys the ship.
 * Any frame in which the spawner's Working_ is false also destroys it. SetLv needs to run before
 * Start, since SetHpBar divides by Max_Hp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_Ship : MonoBehaviour
{
	
	public int Default_Hp = 50;
	
	public SpriteRenderer ThisSprite;
	
	public int Lv;
	public double Hp;
	private double Max_Hp;
	public float Speed_Down;
	public float Speed;
	public float WaitTime;
	public int getsliver;
	public int getgold;
	public int getredgem;
	public int getexp;
	public int PersentItem;
	public int PersentSkillItem;
	public bool GoldenShip;
	
	public bool BarExist;
	
	public GameObject FX_DIE;
	
	public GameObject Ob_Bar;
	public Transform Bar_Size;
	
	/// <summary>
	/// 0 descends, 1 starts the wait, 2 waits, 3 slides out sideways.
	/// </summary>
	private int Phase;
	private float StopYPos;
	private bool Right;
	
	public GameObject EF_SKILL2;
	
	private float Speed_Down_N;
	private float Speed_N;
	
	private float Speed_Down_Cold;
	private float Speed_Cold;
	
	float bar_float;
	
	public void SetLv(int GetLv_)
	{
		Lv = GetLv_;
		SetEnemyData();
	}
	
	private void SetEnemyData()
	{
		Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Default_Hp,Lv);
		
		getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
		getgold = DataBaseScript.instance.Get_Gold_by_Hp(Hp); 
		getredgem = 0;
		getexp = DataBaseScript.instance.Get_Exp(Hp);
		
		Max_Hp = Hp;
		
		if(GameScript_Main.instance.GI_ACTIVE[3] == true)
		{
			// Adds half again using integer division: 7 becomes 7 + 3 = 10.
			getsliver = getsliver + (getsliver/2);
		}
		
		// Raises each chance by the percent that GetPlanetData(9) returns, truncated: 20 with a
		// value of 50 becomes 20 + 10 = 30.
		PersentItem = PersentItem+ (int )(PersentItem*DataBaseScript.instance.GetPlanetData(9)*0.01f);
		PersentSkillItem = PersentSkillItem+ (int )(PersentSkillItem*DataBaseScript.instance.GetPlanetData(9)*0.01f);
	}
	
	
	void Start()
	{
		Phase = 0;
		StopYPos = Random.Range(0.9f,2.7f); //slide start y
		int in_range_ = Random.Range(0,2); 
		
		if(in_range_ ==0)
		{
			Right = true;
		}
		else
		{
			Right= false;
		}
		
		SetHpBar();
		
		Speed_Down_N = Speed_Down;
		Speed_N = Speed;
		
		Speed_Down_Cold = 0.0f;
		Speed_Cold = 0.0f;
		
	}
	
	
	void Update ()
	{
		MoveThis();
		
		
		
		
		if(GameScript_Main.instance.Skill_2 == true)
		{
			EF_SKILL2.SetActive(true);
		}
		else
		{
			EF_SKILL2.SetActive(false);
		}
		
		CheckDefault();
		
	}
	
	private void CheckDefault()
	{
		if(Spwan_Manager.instance.Working_ == false)
		{
			Desto();
		}
	}
	
	private void MoveThis()
	{

		if(Phase == 0)
		{
			if(this.transform.position.y > StopYPos)
			{
				if(GameScript_Main.instance.Skill_2 == true)
				{
					// While Skill_2 is on, a ship above y 2.6 keeps descending until it reaches
					// that height; at or below it, the ship holds still.
					if(this.transform.position.y <= 2.6f) 
					{
					
					}
					else
					{
						this.transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);		
					}
				}
				else
				{
					this.transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
				}
			}
			else
			{
				Phase = 1;
			}
		}
		else if(Phase ==1)
		{
			// StartCoroutine runs WaitNowPos up to its first yield at once, so Phase is already 2
			// in the next frame and the coroutine starts only once.
			StartCoroutine("WaitNowPos");
		}
		else if(Phase ==2)
		{
			
		}
		else if(Phase == 3)
		{
			if(Right == true)
			{
				if(GameScript_Main.instance.Skill_2 == true)
				{
					
				}
				else
				{
					this.transform.Translate(Vector3.right * Speed * Time.deltaTime);
					if(this.transform.position.x >2.5f)
					{
						StartCoroutine("DesThisOb");	
					}	
				}
					
			}
			else
			{
				if(GameScript_Main.instance.Skill_2 == true)
				{
					
				}
				else
				{
					this.transform.Translate(Vector3.left * Speed * Time.deltaTime);
					if(this.transform.position.x <-2.5f)
					{
						StartCoroutine("DesThisOb");	
					}	
				}
			}
		}
	}
	
	IEnumerator WaitNowPos()
	{
		Phase = 2;
		yield return new WaitForSeconds(WaitTime);
		Phase = 3;
	}
	
	private void SetHpBar()
	{
		if(PlayerPrefs.GetInt("hpbaroff") == 0)
		{
			if(BarExist == true)
			{
		if(Ob_Bar != null)
		{
			Ob_Bar.SetActive(true);
		}
				
				
		if(Hp >0)
		{
		bar_float = (float)Hp/(float)Max_Hp;
		}
		else// if zero
		{
			bar_float = 0.0f;
		}
		
		Bar_Size.localScale = new Vector3(bar_float,1,1);
			}
		}
		else
		{
			if(Ob_Bar != null)
			{
				Ob_Bar.SetActive(false);
			}
		}
	}
	
	private void DropItem()
	{
		// Random.Range(0,100) yields 0..99 and the test is inclusive, so a chance of 30 passes on
		// 31 of the 100 rolls.
		int ranpercent = Random.Range(0,100);
		
		if( ranpercent<= this.PersentItem)
		{
			GameObject Item1 = Instantiate(InGameObManager.instance.Ob_Item[0],transform.position,transform.rotation) as GameObject;
			Item1.SendMessage("GetNum_",getgold,SendMessageOptions.DontRequireReceiver);
		}
		
		ranpercent = Random.Range(0,100);
		if( ranpercent<= this.PersentSkillItem)
		{
			// The int overload excludes 5, so the skill item is Ob_Item index 2, 3 or 4.
			Instantiate(InGameObManager.instance.Ob_Item[Random.Range(2,5)],transform.position,transform.rotation);
		}
	}
	
	
	public void Desto_No_Sound()
	{
		GameScript_Main.instance.get_sliver(getsliver);
		if(PlayerPrefs.GetInt("TQ") ==0)
		{
		GameObject Ob_Text_ = Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
		Ob_Text_.SendMessage("SetTextData",getsliver,SendMessageOptions.DontRequireReceiver);
		}
		
		DropItem();
		StartCoroutine("DesThisOb");
	}
	
	public void Desto()
	{
		StartCoroutine("DesThisOb");
	}
	
	public void Damaged(double Damage_)
	{
		// Stops a second hit in the same frame from paying out again, since Destroy takes effect
		// only at the end of the frame.
		if(Hp <=0) return;
		Hp -= Damage_;
		SetHpBar();
		StartCoroutine("RGBIMG");
		
		if(Hp <=0)
		{
			
			if(PlayerPrefs.GetInt("g_effectoff") == 0)
			{
				Instantiate(FX_DIE,transform.position,transform.rotation);
			}
			GameScript_Main.instance.get_sliver(getsliver);
			if(PlayerPrefs.GetInt("TQ") ==0)
			{
			GameObject Ob_Text_ = Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
			Ob_Text_.SendMessage("SetTextData",getsliver,SendMessageOptions.DontRequireReceiver);
			}
			DropItem();
			
			if(GoldenShip ==true)
			{
				// Golden ships roll 1 to 8 extra drops, because the upper bound is exclusive.
				int ran_dron = Random.Range(1,9);
				
				for(int i =0; i<ran_dron; i++)
				{
					DropItem();
				}
			}
			
			Spwan_Manager.instance.KillMonster++;
			GameScript_Main.instance.GetExp(getexp);
			GameScript_Main.instance.Infor_KillMonster ++;
			StartCoroutine("DesThisOb");
		}
	}

	
	IEnumerator RGBIMG()
	{
		ThisSprite.color = Color.red;
		// The cold speeds are 0 from Start, so each hit halts the ship for 0.1 s before the speeds
		// saved in Start return.
		Speed = Speed_Cold;
		Speed_Down = Speed_Down_Cold;
		yield return new WaitForSeconds(0.1f);
		Speed = Speed_N;
		Speed_Down = Speed_Down_N;
		ThisSprite.color = Color.white;
	}
	
	IEnumerator DesThisOb()
	{
		Destroy(this.gameObject);
		yield return null;
	}
	
	
}
