// Stand-in for the Igaworks SDK: the LiveOps popup listener types, so the plugin glue compiles.
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgawLiveOpsPopupUnityEventListener { }

	public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
	{
		public IgawLiveOpsPopupUnityEventListener listener;
		public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) : base("com.igaworks.liveops.livepopup.LiveOpsPopupEventListener") { this.listener = listener; }
	}
}
