// Stand-in for the IGAWorks SDK parts the project calls and does not hold itself
// (IgaworksUnityAOS.IgaworksUnityPluginAOS, IgawDisplayAd.IgawDisplayAdPlugin, its Interstitial and PopupAd),
// beside the parts already in src/IgawDisplayAd and src/IgaworksUnityAOS.
// Every coupon is refused (the failure callback runs); offerwalls, dialogs and ads open nothing,
// and an ad request reports that no ad was received.

// MyIgaworks writes `Interstitial.Interstitial` and `PopupAd.PopupAd` under `using IgawDisplayAd;`,
// which in C# does not bring in nested namespaces; these aliases name them for every file.
global using Interstitial = IgawDisplayAd.Interstitial;
global using PopupAd = IgawDisplayAd.PopupAd;

using System;
using UnityEngine;
using IgawDisplayAd.Common;

namespace IgaworksUnityAOS
{
	public static class IgaworksUnityPluginAOS
	{
		public delegate void CouponSucceedHandler(string msg, int itemKey, string itemName, long quantity);
		public delegate void MessageHandler(string msg);
		public delegate void VoidHandler();

		public enum OfferwallThemeStyle { RED_THEME }

		public static CouponSucceedHandler OnSendCouponSucceed;
		public static MessageHandler OnSendCouponFailed;
		public static VoidHandler OnLoadVideoAdSuccess;
		public static MessageHandler OnLoadVideoAdFailure;
		public static VoidHandler OnShowVideoAdSuccess;
		public static MessageHandler OnShowVideoAdFailure;
		public static VoidHandler OnVideoAdClose;
		public static VoidHandler OnClosedOfferwallPage;

		public static void InitPlugin() { Debug.Log("Igaworks init (no ads, no coupons)"); }

		public static class Common
		{
			public static void startSession() { }
			public static void endSession() { }
			public static void setUserId(string userId) { }
		}

		public static class Coupon
		{
			public static void showCouponDialog(bool show) { }

			public static void checkCoupon(string coupon)
			{
				// The failure handler runs inside checkCoupon before it returns, and only if one
				// is set. The real SDK answers later, after its server checks the coupon.
				if (OnSendCouponFailed != null) OnSendCouponFailed("invalid coupon: " + coupon);
			}
		}

		public static class Adpopcorn
		{
			public static void setAdpopcornOfferwallEventListener() { }
			public static void setOfferwallTitle(string title) { }
			public static void setOfferwallThemeColor(OfferwallThemeStyle style) { }
			public static void setOfferwallTitleColor(OfferwallThemeStyle style) { }
			public static void setOfferwallTitleBackgroundColor(OfferwallThemeStyle style) { }
			public static void openOfferwall() { }
			public static void openDialogTypeOfferwall() { }

			public static void loadVideoAd()
			{
				if (OnLoadVideoAdFailure != null) OnLoadVideoAdFailure("no ad");
			}

			public static void showVideoAd()
			{
				if (OnShowVideoAdFailure != null) OnShowVideoAdFailure("no ad");
			}
		}
	}
}

namespace IgawDisplayAd
{
	public static class IgawDisplayAdPlugin
	{
		public delegate void BtnClickHandler(bool finish);

		public static BtnClickHandler OnBtnClickListener;

		public static void init() { }
		public static void destroy() { }
		public static void setEndingAdEventCallbackListener(string spotKey) { }
		public static void showEndingAd(string spotKey) { }
	}
}

namespace IgawDisplayAd.Interstitial
{
	public class Interstitial
	{
		string m_SpotKey;

		public event EventHandler<EventArgs> OnInterstitialReceiveSuccess = delegate{};
		public event EventHandler<ErrorResult> OnInterstitialReceiveFailed = delegate{};
		public event EventHandler<EventArgs> OnInterstitialClosed = delegate{};

		public Interstitial(string spotKey) { m_SpotKey = spotKey; }

		public void showInterstitialAd()
		{
			// The failure is raised inside showInterstitialAd itself, so only handlers added
			// before the call see it. The real SDK reports the result later, from its native side.
			ErrorResult result = new ErrorResult();
			result.errorMessage = "no ad for " + m_SpotKey;
			OnInterstitialReceiveFailed(this, result);
		}
	}
}

namespace IgawDisplayAd.PopupAd
{
	public class PopupAd
	{
		string m_SpotKey;

		public event EventHandler<EventArgs> OnPopupAdReceiveSuccess = delegate{};
		public event EventHandler<ErrorResult> OnPopupAdReceiveFailed = delegate{};
		public event EventHandler<EventArgs> OnPopupAdClosed = delegate{};

		public PopupAd(string spotKey) { m_SpotKey = spotKey; }

		public void showPopupAd()
		{
			ErrorResult result = new ErrorResult();
			result.errorMessage = "no ad for " + m_SpotKey;
			OnPopupAdReceiveFailed(this, result);
		}
	}
}
