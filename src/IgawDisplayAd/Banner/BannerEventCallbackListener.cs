/*
 * Receives banner events from Android as a Java proxy for the named callback interface.
 * AdLoadSuccess and AdLoadFailed are forwarded to the managed listener, and are dropped when it is
 * null; AdClose is only logged. The proxy calls these private methods by name from the Java side.
 */
using UnityEngine;

using IgawDisplayAd.Common;

namespace IgawDisplayAd.Banner
{
	internal class BannerEventCallbackListener : AndroidJavaProxy
	{
		IEventCallbackListener listener;
		
		public const string ANDROID_UNITY_COMMON_CALLBACK_CLASS_NAME = "com.igaworks.displayad.common.unity.IgawDisplayAdUnityCallbackListener";
		
		internal BannerEventCallbackListener(IEventCallbackListener listener) : base(ANDROID_UNITY_COMMON_CALLBACK_CLASS_NAME)
		{
			this.listener = listener;
		}

		private void AdLoadSuccess()
		{
			Debug.Log ("BannerEventCallbackListener : AdLoadSuccess");
			
			if ( listener != null )
			{
				listener.AdLoadSuccess();
			}
		}

		private void AdLoadFailed(int errorCode, string errorMessage)
		{
			Debug.Log ("BannerEventCallbackListener : AdLoadFailed : errorCode > " + errorCode + ", errorMessage > " + errorMessage);
			
			if ( listener != null )
			{
				listener.AdLoadFailed(errorCode, errorMessage);
			}
		}

		private void AdClose()
		{
			Debug.Log ("BannerEventCallbackListener : AdClose");
		}
	}
}
