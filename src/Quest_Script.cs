/*
 * Updates quest alert icons about once a second from Update. Check_Red_Icon builds one flag per
 * inventory quest slot. Red_Icon follows the overall flag, the first inventory icon follows slots
 * 0 to 3, and the second follows slots 4 to 10.
 */
using UnityEngine;

public class Quest_Script : MonoBehaviour {

	public static Quest_Script instance;
	public GameObject Red_Icon;
	public GameObject[] Red_Icon_InInven;

	
	
	float Stream_Time=0f;
	float Time_Repeat=1f;
	
	public GameObject[] UI_QUEST_ACTIVE_DEACTIVE;
	

	public int Max_Quest_Inven=11;

	
	void Awake () 
	{
		instance=this;
	}
	
	
	void Start () 
	{
	}
	
	
	public void SetActive_UI()
	{
		// Turning every object off and then on again makes Unity run their OnDisable and then
		// OnEnable, so each one refreshes.
		for(int i=0;i<UI_QUEST_ACTIVE_DEACTIVE.Length;i++)
		{
			UI_QUEST_ACTIVE_DEACTIVE[i].SetActive(false);
		}
		for(int i=0;i<UI_QUEST_ACTIVE_DEACTIVE.Length;i++)
		{
			UI_QUEST_ACTIVE_DEACTIVE[i].SetActive(true);
		}		
	}

	void Update () 
	{
		if(Time_Repeat<Stream_Time)
		{
			Check_Red_Icon();Stream_Time=0f;
		}
		else{Stream_Time+=Time.deltaTime;}
	}
	
	
	void Check_Red_Icon()
	{
		bool red_icon_=false;
		// The fixed indices below read red_icon_inven_ up to 10, so Max_Quest_Inven must stay at 11 or
		// more.
		bool[] red_icon_inven_=new bool[Max_Quest_Inven];
		for(int i=0;i<Max_Quest_Inven;i++)
		{
		}

		if(red_icon_==true)
		{
			Red_Icon.SetActive(true);
		}
		else
		{
			Red_Icon.SetActive(false);
		}
		
		// Red_Icon_InInven must hold at least two entries, since both are set on every check.
		if(red_icon_inven_[0]==true||red_icon_inven_[1]==true||red_icon_inven_[2]==true||red_icon_inven_[3]==true)
		{
			Red_Icon_InInven[0].SetActive(true);
		}
		else
		{
			Red_Icon_InInven[0].SetActive(false);
		}
		
		if(red_icon_inven_[4]==true||red_icon_inven_[5]==true||red_icon_inven_[6]==true||red_icon_inven_[7]==true||red_icon_inven_[8]==true||red_icon_inven_[9]==true||red_icon_inven_[10]==true)
		{
			Red_Icon_InInven[1].SetActive(true);
		}
		else
		{
			Red_Icon_InInven[1].SetActive(false);
		}
		
	}
	
	
	void QuestEnd(int q_n)
	{
	}
	

	
	void QuestEnd_Video(int q_n)
	{
	}
	
	public void Quest_End_VideoView(int q_numb)
	{
	}
	
}
