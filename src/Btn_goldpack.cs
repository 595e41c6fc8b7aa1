/*
 * On each enable, labels the pack with "+", then GetGold_Dps(gemnum) and language entry 20.
 */
using UnityEngine;

public class Btn_goldpack : MonoBehaviour
{
	public int gemnum;
	
	public UILabel Label_SLIVER;
	
	void SetUI()
	{
		Label_SLIVER.text = "+" + DataBaseScript.instance.GetGold_Dps(gemnum)+ " " + DataTableManager.Instance.GetLanguageData(20);
	}
	void OnEnable()
    {
		SetUI();
    }
}
