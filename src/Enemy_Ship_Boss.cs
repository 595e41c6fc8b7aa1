/*
 * Drives a boss. SetLv sets hit points and rewards, including redgem, and Start hides the bar and
 * starts a shield lasting undeadTime seconds, shown by EF_SD. The boss descends to y 2.0, then
 * waits WaitTime while a countdown label is fed through SendMessage, then slides sideways. Leaving
 * past x -2.5 calls the spawner's DefaultBoss and WaitNext, while a kill calls DeathBoss and
 * WaitNext. Movement and the countdown pause while Skill_2 is on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_Ship_Boss : MonoBehaviour
{
	public int Default_Hp = 50;
	
	public SpriteRenderer ThisSprite;
	
	
	public int Lv;
	public double Hp;
	[HideInInspector]
	public double Max_Hp;
	public float Speed_Down;
	public float Speed;
	public float WaitTime;
	[HideInInspector]
	public float MAX_WaitTime;
	public int getsliver;
	public int getgold;
	public int getredgem;
	public int getexp;
	public int PersentItem;
	public int PersentSkillItem;
	public bool BarExist;
	
	public GameObject FX_DIE;
	
	public GameObject Ob_Bar;
	public Transform Bar_Size;
	public float bar_float;
	
	[HideInInspector]
	public int Phase;
	private float StopYPos;
	private bool Right;
	
	public GameObject EF_SKILL2;
	
	public GameObject EF_SD;
	[HideInInspector]
	public bool undead =true;
	
	private bool TimeBarOn;
	public GameObject TimeBar;
	
	[HideInInspector]
	public float lasttime;
	private int RemainTime;
	
	public float undeadTime;
	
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
		getredgem = DataBaseScript.instance.Get_Redgem_by_Hp(Hp);
		getexp = DataBaseScript.instance.Get_Exp(Hp);
		
		Max_Hp = Hp;
		
		if(GameScript_Main.instance.GI_ACTIVE[3] == true)
		{
			getsliver = getsliver + (getsliver/2);
		}
		
		PersentItem = PersentItem+ (int )(PersentItem*DataBaseScript.instance.GetPlanetData(9)*0.01f);
		
	}
	
	IEnumerator WaitUndead()
	{
		undead = true;
		EF_SD.SetActive(true);
		yield return new WaitForSeconds(undeadTime);
		undead = false;
		EF_SD.SetActive(false);
	}
	
	
	void Start()
	{
		Ob_Bar.SetActive(false);
		Phase = 0;
		StopYPos = 2.0f; //slide start y
		TimeBarOn = false;
		MAX_WaitTime = WaitTime;
		
		lasttime = WaitTime;
		// Holds the last whole second sent to TimeBar; starting at (int)WaitTime makes the first
		// send happen once lasttime drops below that whole number.
		RemainTime = (int)WaitTime;
		
		SetHpBar();
		StartCoroutine("WaitUndead");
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
		
		if(TimeBar != null)
		{
			SetUI_TimeBAR();
		}
		
	}
	private void SetUI_TimeBAR()
	{
		
		if(TimeBarOn == true)
		{
			TimeBar.SetActive(true);
			// Sends text only when the whole-second value changes: with RemainTime at 10, a
			// lasttime of 9.98 truncates to 9, so 9 is sent once and RemainTime becomes 9.
			if((int)lasttime != RemainTime)
			{
				RemainTime = (int)lasttime;
				TimeBar.SendMessage("SetTextData",RemainTime,SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			TimeBar.SetActive(false);
		}
	}
	private void ReduceLasttime()
	{
		if(GameScript_Main.instance.Skill_2 ==false)
		{
			// Only this countdown pauses under Skill_2; the WaitForSeconds in WaitNowPos keeps
			// running, so Phase 3 still arrives after WaitTime.
			lasttime = lasttime - Time.deltaTime;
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
			// WaitNowPos sets Phase to 2 before its first yield, so this starts the coroutine only
			// once.
			StartCoroutine("WaitNowPos");
		}
		else if(Phase ==2)
		{
			if(TimeBarOn == false)
			{
				TimeBarOn = true;
			}
			ReduceLasttime();
		}
		else if(Phase == 3)
		{
			if(TimeBarOn == true)
			{
				TimeBarOn = false;
			}
			// Only the leftward branch checks for x below -2.5 and reports back to the spawner.
			if(Right == true)
			{
				if(GameScript_Main.instance.Skill_2 == true)
				{
					
				}
				else
				{
				this.transform.Translate(Vector3.right * Speed * Time.deltaTime);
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
						
						Spwan_Manager.instance.DefaultBoss();
						Spwan_Manager.instance.WaitNext();
						Destroy(this.gameObject);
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
		if(Hp >0)
		{
		// The division happens in double before the cast: 250 of 1000 gives an x scale of 0.25;
		// this method does not switch Ob_Bar on.
		bar_float = (float)(Hp/Max_Hp);
		}
		else// if zero
		{
			bar_float = 0.0f;
		}
		
		Bar_Size.localScale = new Vector3(bar_float,1,1);
		}
		}
	}
	
	private void DropItem()
	{
		int ranpercent = Random.Range(0,100);
		
		// Same inclusive roll over 0..99 as the regular ship, so a chance of N passes on N + 1
		// rolls.
		if( ranpercent<= this.PersentItem)
		{
			GameObject Item1 = Instantiate(InGameObManager.instance.Ob_Item[0],transform.position,transform.rotation) as GameObject;
			Item1.SendMessage("GetNum_",getgold,SendMessageOptions.DontRequireReceiver);
		}
		
		ranpercent = Random.Range(0,100);
		if( ranpercent<= this.PersentSkillItem)
		{
			Instantiate(InGameObManager.instance.Ob_Item[Random.Range(2,5)],transform.position,transform.rotation);
		}
	}
	
	
	public void Damaged(double Damage_)
	{
		// Hits count only after the shield time ends, while the bar object is inactive and the boss is alive.
		if(Ob_Bar.activeSelf ==false && undead ==false && Hp > 0)
		{
			if(GameScript_Main.instance.GI_ACTIVE[2] == true)
			{
				// Doubles each hit while GI_ACTIVE[2] is set: 100 damage removes 200 Hp.
				Damage_ *= 2;
			}
			
			Hp -= Damage_;
			SetHpBar();
			StartCoroutine("RGBIMG");
			
			if(Hp <=0)
			{ 
				Instantiate(FX_DIE,this.transform.position,this.transform.rotation);
				// Adds silver straight to the field rather than going through get_sliver.
				GameScript_Main.instance.sliver += getsliver;
				
				if(PlayerPrefs.GetInt("TQ") ==0)
				{
				GameObject Ob_Text_ = Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
				Ob_Text_.SendMessage("SetTextData",getsliver,SendMessageOptions.DontRequireReceiver);
				}
				DropItem();
				
				GameScript_Main.instance.GetExp(getexp);
				
				Spwan_Manager.instance.KillMonster++;
				Spwan_Manager.instance.DeathBoss();
				Spwan_Manager.instance.WaitNext();
				
				Destroy(this.gameObject);	// kill enemy
			}
		}
	}

	
	IEnumerator RGBIMG()
	{
		// Only the colour flashes here; a hit does not change the boss's speed.
		ThisSprite.color = Color.red;
		yield return new WaitForSeconds(0.1f);
		ThisSprite.color = Color.white;
	}
	
	
	
}
