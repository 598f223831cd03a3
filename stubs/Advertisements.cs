// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no network. An ad is always ready, and a
// shown ad reports the result that Advertisement.Result holds (Finished unless set).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static ShowResult Result = ShowResult.Finished;

		public static bool IsReady(string placementId = null) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advertisement.Show(" + (placementId ?? "default") + ") -> " + Result);
			if (options != null && options.resultCallback != null) { options.resultCallback(Result); }
		}
	}
}
