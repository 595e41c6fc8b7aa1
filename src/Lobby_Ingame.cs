/*
 * Opens the Tapjoy offerwall for the placement in OFFERWALL_PLACEMENT, connecting first when the
 * SDK reports no connection.
 */
using UnityEngine;

public class Lobby_Ingame : MonoBehaviour {

	public static Lobby_Ingame instnace;

	public string OFFERWALL_PLACEMENT = "offerwall";

	void Awake () {instnace=this;}

	public void Init_Tapjoy_Offerwall()
	{
		if(!TapjoyUnity.Tapjoy.connected) TapjoyUnity.Tapjoy.Connect();
		TapjoyUnity.Tapjoy.ShowOfferwall(OFFERWALL_PLACEMENT);
	}
}
