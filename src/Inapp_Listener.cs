/*
 * Links Google in-app billing events to the shop. A successful purchase is turned into its index
 * in the product list sent by GETSTRING_INAPP and passed to Shop_Script.BuySuccess. A failure is
 * shown as an error message.
 */
using UnityEngine;

public class Inapp_Listener : MonoBehaviour {

	string[] INAPP_STRING;

	void Awake ()
	{
		GoogleIAB.purchaseSucceededEvent+=purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent+=purchaseFailed;
	}

	void OnDestroy ()
	{
		GoogleIAB.purchaseSucceededEvent-=purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent-=purchaseFailed;
	}

	// Sent by Shop_Script.Start with the product ids.
	void GETSTRING_INAPP(string[] inapp_)
	{
		INAPP_STRING=inapp_;
	}

	void purchaseSucceeded(string sku_)
	{
		// IndexOf gives -1 for a product id not in the list.
		Shop_Script.instance.BuySuccess(System.Array.IndexOf(INAPP_STRING,sku_));
	}

	void purchaseFailed(string msg_)
	{
		EffectManager.instance.SystemMessage("ERROR : "+msg_,2);
	}
}
