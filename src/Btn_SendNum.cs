using UnityEngine;

/// <summary>
/// A button: a tap sends MethodName with its number to Target, or to GameScript_Main when no Target
/// is set. A card tells its buttons the card's number.
/// </summary>
public class Btn_SendNum : MonoBehaviour
{
	public string MethodName;
	
	public GameObject Target;
	
	private int NumThis;
	
	public void SetNumThisNum(int numb_)
	{
		NumThis = numb_;
	}
	
	void OnClick()
	{
		(Target ? Target : GameScript_Main.instance.gameObject).SendMessage(MethodName, NumThis);
	}
}
