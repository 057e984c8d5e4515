/*
 * Wraps the Java banner object. The constructor reads the current activity from UnityPlayer and
 * builds the banner with it and a callback proxy; each method then forwards one call by its Java
 * method name.
 */
using UnityEngine;

namespace IgawDisplayAd.Banner
{
	internal class BannerPlugin
	{
		
		private AndroidJavaObject bannerAndroidObject;
		
		public BannerPlugin(Common.IEventCallbackListener listener)
		{			
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");			
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			bannerAndroidObject = new AndroidJavaObject("com.igaworks.displayad.common.unity.IgawDisplayAdUnityBanner", currentActivity, new BannerEventCallbackListener(listener));		
		}
		
		/// <summary>
		/// Called once right after construction with the spot key and gravity; the later calls pass
		/// only the key.
		/// </summary>
		public void createBannerView(string spotkey, int gravity)
		{
			bannerAndroidObject.Call("create", spotkey, gravity);
		}
		
		public void startBannerAd(string spotkey)
		{
			bannerAndroidObject.Call("startBannerAd", spotkey);
		}
		
		public void pauseBannerAd(string spotkey)
		{
			bannerAndroidObject.Call("pauseBannerAd", spotkey);
		}
		
		public void stopBannerAd(string spotkey)
		{
			bannerAndroidObject.Call("stopBannerAd", spotkey);
		}
		
		public void setVisibility(bool visible)
		{
			bannerAndroidObject.Call("setVisibility", visible);
		}
	}
}
