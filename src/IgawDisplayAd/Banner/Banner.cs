using UnityEngine;
using System;

using IgawDisplayAd.Common;

namespace IgawDisplayAd.Banner
{
	public class Banner : IEventCallbackListener
	{		
		private BannerPlugin bannerPlugin;
		
		// configuration string
		private string spotKey;
		
		// 진행할 배너의 방향 설정
		private int gravity;

		/// <summary>
		/// Gravity values passed to the native banner: 0 puts it at the top, 1 at the bottom.
		/// </summary>
		public static int GRAVITY_TOP = 0;
		public static int GRAVITY_BOTTOM = 1;
		
		/// <summary>
		/// Both events start with an empty delegate, so they are never null and can be raised with
		/// no subscriber.
		/// </summary>
		public event EventHandler<EventArgs> OnBannerAdReceiveSuccess = delegate{};
		public event EventHandler<ErrorResult> OnBannerAdReceiveFailed = delegate{};

		/// <summary>
		/// 배너 뷰를 생성합니다.
		/// </summary>
		/// <param name="spotKey">Spot key</param>
		/// <param name="gravity">The gravity</param>
		public Banner(string spotKey, int gravity)
		{
			this.spotKey = spotKey;
			this.gravity = gravity;
			
			bannerPlugin = new BannerPlugin(this);
			bannerPlugin.createBannerView(spotKey, gravity);								
		}
		
		/// <summary>
		/// 배너 캠페인을 시작합니다.
		/// </summary>
		public void startBannerAd()
		{
			bannerPlugin.startBannerAd(spotKey);
		}
		
		/// <summary>
		/// 배너 캠페인을 일시 중지 합니다.
		/// </summary>
		public void pauseBannerAd()
		{
			bannerPlugin.pauseBannerAd(spotKey);			
		}
		
		/// <summary>
		/// 배너 캠페인을 정지합니다.
		/// </summary>
		public void stopBannerAd()
		{
			bannerPlugin.stopBannerAd(spotKey);	
		}
		
		/// <summary>
		/// 배너 뷰의 표시 여부를 설정합니다.
		/// </summary>
		/// <param name="visible">判断标识</param>
		public void setVisibility(bool visible)
		{
			Debug.Log("BannerView visible : " + visible);
			
			bannerPlugin.setVisibility(visible);
		}

		// callback interface
		void IEventCallbackListener.AdLoadSuccess()
		{
			Debug.Log("BannerView.AdLoadSuccess()");
			
			if (OnBannerAdReceiveSuccess != null)
            {
                OnBannerAdReceiveSuccess(this,EventArgs.Empty);
            }
		}
		
		void IEventCallbackListener.AdLoadFailed(int errorCode, string errorMessage)
		{
			Debug.Log ("BannerView.AdLoadFailed() : errorCode > " + errorCode + ", errorMessage > " + errorMessage);
			
			if (OnBannerAdReceiveFailed != null)
			{
				// Wraps the native error code and message so subscribers get both values in one
				// argument.
				ErrorResult result = new ErrorResult();
				result.errorCode = errorCode;
				result.errorMessage = errorMessage;
				OnBannerAdReceiveFailed(this, result);
			}
			
		}
		
		void IEventCallbackListener.AdClose()
		{
		}
		
	}
}
