/*
 * On each enable, labels the pack with "+", then GetSliver_DPS(gemnum) and language entry 181.
 */
using UnityEngine;


public class Btn_sliverpack : MonoBehaviour
{
	public int gemnum;
	
	public UILabel Label_SLIVER;
	
	void SetUI()
	{
		Label_SLIVER.text = "+" + DataBaseScript.instance.GetSliver_DPS(gemnum)+ " " + DataTableManager.Instance.GetLanguageData(181);
	}
	void OnEnable()
    {
		SetUI();
    }
}
