// Stand-in for the video-ad SDK (UnityEngine.Advertisements): every ad is ready and is reported
// as watched to the end on the next frame.
using System;
using UnityEngine.Headless;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static int shown;
		public static bool IsReady(string placementId) { return true; }
		public static void Show(string placementId, ShowOptions options)
		{
			shown++;
			Engine.Later(() => { if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished); });
		}
	}
}
