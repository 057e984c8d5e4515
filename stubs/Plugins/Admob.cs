// Stand-in for the AdMob Unity plugin (namespace admob), written from this project's calls.
// No ad ever loads: nothing is ready, so nothing is shown and no event is raised.
using UnityEngine;

namespace admob
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { BOTTOM_CENTER }

	public class AdmobEvent
	{
		public const string onRewarded = "onRewarded";
	}

	public delegate void AdmobEventHandler(string eventName, string msg);

	public class Admob
	{
		static Admob _instance;

#pragma warning disable 0067	// never raised: no video ever plays
		public event AdmobEventHandler rewardedVideoEventHandler;
#pragma warning restore 0067

		public static Admob Instance()
		{
			if (_instance == null) _instance = new Admob();
			return _instance;
		}

		public void initAdmob(string bannerID, string interstitialID) { Debug.Log("Admob init (no ads)"); }
		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) { }
		public void removeBanner(string instanceName) { }

		public void loadInterstitial() { }
		public bool isInterstitialReady() { return false; }
		public void showInterstitial() { }

		public void loadRewardedVideo(string rewardedVideoID) { }
		public bool isRewardedVideoReady() { return false; }
		public void showRewardedVideo() { }
	}
}
