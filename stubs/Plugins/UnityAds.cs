// Stand-in for Unity Ads (UnityEngine.Advertisements), written from this project's calls.
// No ad is ever ready, so MyUnityADS falls back to granting the reward itself.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			Debug.Log("Unity Ads init " + gameId + " (no ads)");
		}

		public static bool IsReady() { return false; }
		public static bool IsReady(string placementId) { return false; }

		// Nothing to show: the result is a failure.
		public static void Show(string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
		}
	}
}
