// Stand-in for the TNK ad plugin (namespace TnkAd), written from this project's calls.
// No ads: requests open nothing and no callback is sent to the handler object.
using UnityEngine;

namespace TnkAd
{
	public class Plugin
	{
		static Plugin _instance;

		public static Plugin Instance
		{
			get
			{
				if (_instance == null) _instance = new Plugin();
				return _instance;
			}
		}

		public void initInstance() { Debug.Log("TnkAd init (no ads)"); }
		public void setUserName(string userName) { }
		public void showVideoCloseButton(bool show) { }
		public void prepareVideoAd(string logicName, string handlerName) { }
		public void prepareVideoAdOnce(string logicName, string handlerName) { }
		public void prepareInterstitialAd(string logicName, string handlerName) { }
		public void showInterstitialAd() { }
		public void showAdList(string title) { }
		public void queryPoint(string handlerName) { }
	}

	/// <summary>
	/// Receives the plugin's callbacks on the GameObject named in the requests.
	/// </summary>
	public class EventHandler : MonoBehaviour
	{
		public virtual void onLoad() { }
		public virtual void onShow() { }
		public virtual void onClose(int type) { }
		public virtual void onFailure(int errCode) { }
		public virtual void onVideoCompleted(bool skipped) { }
		public virtual void onReturnQueryPoint(int point) { }
		public virtual void onReturnPurchaseItem(long curPoint, long seqId) { }
		public virtual void onReturnQueryPublishState(int state) { }
	}
}
