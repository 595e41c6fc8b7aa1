/*
 * Shows the fixed price nowprice beside the held count material_etc[0], e.g. "10 (7)", in red
 * while fewer than 10 are held; it is refreshed on start and on each later enable.
 */
using UnityEngine;

public class Btn_Item_ship_material : MonoBehaviour
{	
	public UILabel Label_BuyPrice;

	bool Start_Bool = false;
	int nowprice = 10;
	void Start()
	{
		Start_Bool = true;
		CheckData();
	}
	
	void OnEnable()
	{
		if (Start_Bool == true)
			CheckData();
	}
		
	void CheckData()
	{		
		Label_BuyPrice.text =nowprice + " (" + Singleton<DataManager>.Instance.gameData.material_etc[0]+")";
		
		if (Singleton<DataManager>.Instance.gameData.material_etc[0] < nowprice)
			Label_BuyPrice.color = Color.red;
		else
			Label_BuyPrice.color = Color.white;
		
	}
}
