using UnityEngine;

public class LV_Manager : MonoBehaviour
{
	public static LV_Manager instance;

	void Awake()
	{
		instance = this;
	}

	// EXP from lv to lv+1: 100, 300, 600, 1000, ...
	public int Need_Exp(int lv)
	{
		return 50 * lv * (lv + 1);
	}
}
