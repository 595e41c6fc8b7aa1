/*
 * On each enable, shows the reward amount: with GoldForm off it is GetUnityadsSliver plus language
 * entry 181, and with it on it is GetUnityadsGold plus entry 20.
 */
using UnityEngine;

public class Btn_Unityads : MonoBehaviour {
	
	public UILabel Label_SLIVER;
	
	public bool GoldForm;
	
	void SetUI()
	{
		if(GoldForm == false)
		{
			Label_SLIVER.text = "+" + DataBaseScript.instance.GetUnityadsSliver() + " " + DataTableManager.Instance.GetLanguageData(181);
		}
		else if(GoldForm == true)
		{
			Label_SLIVER.text = "+" + DataBaseScript.instance.GetUnityadsGold() + " " + DataTableManager.Instance.GetLanguageData(20);
		}
	}
	void OnEnable()
    {
		SetUI();
    }
}
