/*
 * Turns coupon plugin results into rewards. Start registers the success and failure callbacks, and
 * tocou opens the coupon dialog. On success, the granted quantity picks the reward: set amounts
 * map to shop purchases or a free grant, and other amounts below 25000 become blue gems.
 */
using UnityEngine;

public class Coupon_Cymelix : MonoBehaviour {

	void Start () 
	{
		// The callbacks are only registered once Start has run.
		IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
		IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponFailed = mOnSendCouponFailed;	
	}

	private void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity)
	{
		// The quantity is cast to int before any of the comparisons.
		int amount=(int)quantity;
		if(amount==50)
		{
			Shop_Script.instance.BuySuccess(0);
		}
		else if(amount==150)
		{
			Shop_Script.instance.BuySuccess(1);
		}		
		else if(amount==250)
		{
			Shop_Script.instance.BuySuccess(2);
		}
		else if(amount==350)
		{
			Shop_Script.instance.BuySuccess(3);
		}
		else if(amount==450)
		{
			Shop_Script.instance.BuySuccess(4);
		}
		else if(amount==550)
		{
			Shop_Script.instance.BuySuccess(5);
		}
		else if(amount==650)
		{
			Shop_Script.instance.BuySuccess(6);
		}
		else if(amount==750)
		{
			Shop_Script.instance.BuySuccess(7);
		}
		else if(amount==850)
		{
			Shop_Script.instance.BuySuccess(8);
		}
		else if(amount==950)
		{
			Shop_Script.instance.BuySuccess(9);
		}
		else if(amount==2050)
		{
			GameScript_Main.instance.BMS_FREE(41);
		}
		else if(amount<25000)
		{	GameScript_Main.instance.get_bluegem(amount);
			GameScript_Main.instance.SaveAllData_InDataManager();
			EffectManager.instance.SystemMessage_Gem_Get(amount);
			EffectManager.instance.AudioPlay_Success(0);
		}
	}
	
	private void mOnSendCouponFailed (string msg)
	{
		EffectManager.instance.SystemMessage("ERROR : "+msg,2);
	}
	
	void tocou()
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);EffectManager.instance.AudioPlay(0);
	}
}
