// Stand-in for the Tapjoy offerwall SDK: the offerwall is opened and reported as seen to the end.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static bool connected;
		public static int offerwallsShown;
		public static void Connect() { connected = true; }
		public static void ShowOfferwall(string placementName) { if (connected) offerwallsShown++; }
	}
}
