/*
 * Pages through a set of tutorial panels. totutorial sets GameScript_Main's State_OC to 9 and
 * starts at page 0, toright and toleft step the page, and toend clears the tutorial flag and sets
 * State_OC back to 1. SetUI_Intutorial shows only the current panel, updates the page label and
 * shows only the navigation buttons that make sense.
 */
using UnityEngine;

public class Lobby_Tutorial : MonoBehaviour {

	public static Lobby_Tutorial instance;
	public GameObject[] UI_INVEN_TUTORIAL;
	public int State_TutorialNumber;
	public UILabel Label_Number;
	public GameObject BTN_RIGHT;
	public GameObject BTN_LEFT;
	public GameObject BTN_END;

	void Awake () 
	{
		instance=this;
		SetUI();
	}
	void Start () 
	{
		
	}

	public void SetUI()
	{
	
	}
	
	public void SetUI_Intutorial()
	{
		int Lenth_Tutorial=UI_INVEN_TUTORIAL.Length;int Numb=State_TutorialNumber;
		
		// Example with 3 pages at index 2: right is hidden, left and end are shown, and the label
		// reads "( 3 / 3 )".
		if(State_TutorialNumber<Lenth_Tutorial-1)
		{	BTN_RIGHT.SetActive(true);}else{BTN_RIGHT.SetActive(false);}
		if(State_TutorialNumber>0)
		{	BTN_LEFT.SetActive(true);}else{BTN_LEFT.SetActive(false);}
		if(State_TutorialNumber==Lenth_Tutorial-1)
		{	BTN_END.SetActive(true);}else{BTN_END.SetActive(false);}
		
		for(int i=0;i<UI_INVEN_TUTORIAL.Length;i++)
		{
			UI_INVEN_TUTORIAL[i].SetActive(false);
		}
		UI_INVEN_TUTORIAL[Numb].SetActive(true);
		
		Label_Number.text="( "+(Numb+1)+" / "+Lenth_Tutorial+" )";
	}
	
	/// <summary>
	/// There is no bounds check here. Paging stays in range only because SetUI_Intutorial hides the
	/// right button on the last page and the left button on the first.
	/// </summary>
	void toright()
	{State_TutorialNumber+=1;SetUI_Intutorial();EffectManager.instance.AudioPlay_Click(0);}
	void toleft()
	{State_TutorialNumber-=1;SetUI_Intutorial();EffectManager.instance.AudioPlay_Click(0);}
	
	public void toend()
	{GameScript_Main.instance.InTutorialing=false;GameScript_Main.instance.State_OC=1;
	 GameScript_Main.instance.SetUI();State_TutorialNumber=0;SetUI();EffectManager.instance.AudioPlay_Click(0);}
	public void totutorial()
	{GameScript_Main.instance.State_OC=9;GameScript_Main.instance.SetUI();State_TutorialNumber=0;SetUI();SetUI_Intutorial();EffectManager.instance.AudioPlay_Click(0);}
}
