using UnityEngine;

/// <summary>
/// A card button: its card tells it the card's number, a tap sends MethodName with it to GameScript_Main.
/// </summary>
public class Btn_SendNum : MonoBehaviour
{
	public string MethodName;
	
	private int NumThis;
	
	public void SetNumThisNum(int numb_)
	{
		NumThis = numb_;
	}
	
	void OnClick()
	{
		GameScript_Main.instance.gameObject.SendMessage(MethodName, NumThis);
	}
}
