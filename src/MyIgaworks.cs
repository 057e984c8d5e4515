/*
 * Connects the game to the Igaworks Android plugins for coupons, offerwall, video ads and display
 * ads. Awake finds the alert and coupon popups under "RootInit", initialises the plugin and
 * assigns its callbacks; the display-ad objects and the user ID are set up only on Android. The
 * OnClick methods are UI entry points that call the plugin, and results come back through the
 * m-prefixed callbacks and the event handlers. A redeemed coupon adds its quantity as cash, saves
 * and opens the coupon popup.
 */
using UnityEngine;

using IgaworksUnityAOS;
using IgawDisplayAd;

public class MyIgaworks : MonoBehaviour {
	private static MyIgaworks _instance = null;

    private IgawDisplayAd.Interstitial.Interstitial interstitialAd;
    private IgawDisplayAd.PopupAd.PopupAd popupAd;
	/// <summary>
	/// Spot key for the ending ad; the same key registers the callback in Awake and is passed to
	/// showEndingAd.
	/// </summary>
	string ENDING_SPOTKEY = "ENDING_SPOT_KEY";

    private pop_alert m_POPAlert;
    private pop_coupon m_POPCoupon;
    
    /// <summary>
    /// Static, so the user ID is sent at most once per run even if several instances exist.
    /// </summary>
    public static bool gSetUserID = false;

    public static MyIgaworks GetInstance()
    {
        if (_instance == null)
            _instance = new GameObject("MyIgaworks").AddComponent<MyIgaworks>();
        
        return _instance;
    }

	// Use this for initialization
	void Awake () {
        // Both popups must exist under "RootInit" before this component wakes; a missing object
        // makes this line throw.
        m_POPAlert = GameObject.Find("RootInit").transform.Find("pop_alert").GetComponent<pop_alert>();
        m_POPCoupon = GameObject.Find("RootInit").transform.Find("pop_coupon").GetComponent<pop_coupon>();

        DEF.DEBUG("---------- MyIgaworks ---------- S");

		//----Initialize----//

		IgaworksUnityPluginAOS.InitPlugin();
		
		IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
		IgaworksUnityPluginAOS.OnSendCouponFailed  = mOnSendCouponFailed;

		IgaworksUnityPluginAOS.OnLoadVideoAdSuccess  = mOnLoadVideoAdSuccess;
		IgaworksUnityPluginAOS.OnLoadVideoAdFailure  = mOnLoadVideoAdFailure;
		IgaworksUnityPluginAOS.OnShowVideoAdSuccess  = mOnShowVideoAdSuccess;
		IgaworksUnityPluginAOS.OnShowVideoAdFailure  = mOnShowVideoAdFailure;
		IgaworksUnityPluginAOS.OnVideoAdClose  = mOnVideoAdClose;

		IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener ();
		IgaworksUnityPluginAOS.OnClosedOfferwallPage = mOnClosedOfferwall;

		IgaworksUnityPluginAOS.Adpopcorn.setOfferwallTitle("VELMEBEX");
		IgaworksUnityPluginAOS.Adpopcorn.setOfferwallThemeColor(IgaworksUnityPluginAOS.OfferwallThemeStyle.RED_THEME);
		IgaworksUnityPluginAOS.Adpopcorn.setOfferwallTitleColor(IgaworksUnityPluginAOS.OfferwallThemeStyle.RED_THEME);
		IgaworksUnityPluginAOS.Adpopcorn.setOfferwallTitleBackgroundColor(IgaworksUnityPluginAOS.OfferwallThemeStyle.RED_THEME);

		// Display ads are created only on Android, so elsewhere interstitialAd and popupAd stay
		// null and their show methods do nothing.
		if (Application.platform == RuntimePlatform.Android){
			IgawDisplayAdPlugin.init();
        
			interstitialAd = new Interstitial.Interstitial("INTERSTITIAL_SPOT_KEY");
			interstitialAd.OnInterstitialReceiveSuccess += OnInterstitialReceiveSuccess;
			interstitialAd.OnInterstitialReceiveFailed += OnInterstitialReceiveFailed;
			interstitialAd.OnInterstitialClosed += OnInterstitialClosed;
        
			popupAd = new PopupAd.PopupAd("POPUP_SPOT_KEY");
			if(popupAd != null)
			{
			    popupAd.OnPopupAdReceiveSuccess += OnPopupAdReceiveSuccess;
			    popupAd.OnPopupAdReceiveFailed += OnPopupAdReceiveFailed;
			    popupAd.OnPopupAdClosed += OnPopupAdClosed;
			}
        
			IgawDisplayAdPlugin.setEndingAdEventCallbackListener(ENDING_SPOTKEY);
		    IgawDisplayAdPlugin.OnBtnClickListener = mOnBtnClickListener;

            // May do nothing if the ranking ID is not known yet; the OnClick methods call
            // SetUserID again.
            SetUserID();
		}

        DEF.DEBUG("---------- MyIgaworks ---------- E");
	}
	
	/// <summary>
	/// Ends the plugin session when the app goes to the background and starts a new one on return.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus)
		{
            DEF.DEBUG("go to Background");
            
			IgaworksUnityPluginAOS.Common.endSession();
		}else{
            DEF.DEBUG("go to Foreground");
			
        	IgaworksUnityPluginAOS.Common.startSession();
		}
	}
	
	/// <summary>
	/// Removes the handlers added in Awake before destroying the display-ad plugin, so the ad
	/// objects no longer point at this component.
	/// </summary>
	void OnDestroy()
	{
		Debug.Log("OnDestroy");
		
		if (Application.platform == RuntimePlatform.Android)
		{
			if(interstitialAd != null)
			{
			    interstitialAd.OnInterstitialReceiveSuccess -= OnInterstitialReceiveSuccess;
			    interstitialAd.OnInterstitialReceiveFailed -= OnInterstitialReceiveFailed;
			    interstitialAd.OnInterstitialClosed -= OnInterstitialClosed;
			}
			
			if(popupAd != null) 
			{
			    popupAd.OnPopupAdReceiveSuccess -= OnPopupAdReceiveSuccess;
			    popupAd.OnPopupAdReceiveFailed -= OnPopupAdReceiveFailed;
			    popupAd.OnPopupAdClosed -= OnPopupAdClosed;
			}
			
			IgawDisplayAdPlugin.destroy();
		}
	}
    
    /// <summary>
    /// Sends DEF.gRankingID as the plugin user ID once, and only when it has at least three
    /// characters. For example, "ab" is skipped and retried on the next call, while "abc" is sent
    /// and later calls do nothing.
    /// </summary>
    public static void SetUserID()
    {
        if (gSetUserID == false  &&  DEF.gRankingID.Length >= 3)
        {
            IgaworksUnityPluginAOS.Common.setUserId(DEF.gRankingID);
            
            gSetUserID = true;
        }
    }
    
    /// <summary>
    /// Redeems a typed coupon code; the result arrives in mOnSendCouponSucceed or
    /// mOnSendCouponFailed.
    /// </summary>
    public static void OnClick_CouponSend(string nCoupon)
    {
        DEF.DEBUG("---------- OnClick_CouponSend ---------- ");
        
        SetUserID();
        
        IgaworksUnityPluginAOS.Coupon.checkCoupon(nCoupon);
    }
    
    public static void OnClick_Coupon()
    {
        DEF.DEBUG("---------- OnClick_Coupon ---------- ");
        
        SetUserID();
    
        IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);
        
    }

	/// <summary>
	/// quantity is granted as cash and saved before the popup shows it.
	/// </summary>
	void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity) {
        DEF.DEBUG("############# COUPON SUCCESS : " + msg);
        
        DEF.UseCashIAP(quantity);
        DEF.SAVE();

        m_POPCoupon.Open(quantity.ToString());
	}
	
	void mOnSendCouponFailed(string msg) {
        DEF.DEBUG("############# COUPON FAIL : " + msg);
        m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_FAULT_COUPON));
	}
	
	/// <summary>
	/// Opens the full offerwall after making sure the user ID is set; closing it only logs.
	/// </summary>
	public static void OnClick_Offerwall()
	{
        DEF.DEBUG("---------- OnClick_Offerwall ---------- ");
        
        SetUserID();
        
        IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
	}
	
	public void OnClick_Offerwall_Dialog()
    {
        DEF.DEBUG("---------- OnClick_Offerwall_Dialog ---------- ");
        
        SetUserID();
        
        IgaworksUnityPluginAOS.Adpopcorn.openDialogTypeOfferwall();
    }
    
    /// <summary>
    /// Only starts loading; mOnLoadVideoAdSuccess shows the video once it has loaded, and a load
    /// failure is only logged.
    /// </summary>
    public void OnClick_ShowVideo()
    {		DEF.DEBUG("---------- OnClick_ShowVideo ---------- ");
        
        IgaworksUnityPluginAOS.Adpopcorn.loadVideoAd();
    }
    
    public void OnClick_InterstitialAd()
    {        DEF.DEBUG("---------- OnClick_InterstitialAd ---------- ");
        if(interstitialAd != null)
            interstitialAd.showInterstitialAd();
    }
    
    public void OnClick_PopupAd()
    {        DEF.DEBUG("---------- OnClick_PopupAd ---------- ");
        if(popupAd != null)
            popupAd.showPopupAd();
    }
    
    public void OnClick_FinisButton()
    {        
        DEF.DEBUG("---------- OnClick_FinisButton ---------- ");
		IgawDisplayAdPlugin.showEndingAd(ENDING_SPOTKEY);
    }

    /// <summary>
    /// Quits the application when the ending ad reports the finish button with true.
    /// </summary>
    public void mOnBtnClickListener(bool finish)
    {        DEF.DEBUG("Finish Button Click : "+ finish);
        if(finish)
        {
            Application.Quit();
        }
    }

    private void mOnLoadVideoAdSuccess()
    {        DEF.DEBUG("LoadSuccess");
        IgaworksUnityPluginAOS.Adpopcorn.showVideoAd();
    }

    private void mOnLoadVideoAdFailure(string apErrorMessage)
    {        DEF.DEBUG("LoadFail");
    }
    
    private void mOnVideoAdClose()
    {        DEF.DEBUG("Video Close");
    }
    
    private void mOnShowVideoAdSuccess()
    {
    }

    private void mOnShowVideoAdFailure(string apErrorMessage)
    {        DEF.DEBUG("Video Show Fail");
    }

	private void mOnClosedOfferwall()
    {
        DEF.DEBUG("Offerwall Close");
    }
	
	public void OnInterstitialReceiveSuccess(object sender, System.EventArgs args) {
	    DEF.DEBUG("OnInterstitialReceiveSuccess event received.");	}

	/// <summary>
	/// Failures are only logged with the plugin's error code and message.
	/// </summary>
	public void OnInterstitialReceiveFailed(object sender, IgawDisplayAd.Common.ErrorResult errorResult) {
	    DEF.DEBUG("OnInterstitialReceiveFailed event received. > errorCode : " + errorResult.errorCode + ", errorMessage : " + errorResult.errorMessage);	}
	    	public void OnInterstitialClosed(object sender, System.EventArgs args) {
	    DEF.DEBUG("OnInterstitialClosed event received.");
	}
	    public void OnPopupAdReceiveSuccess(object sender, System.EventArgs args) {
	    DEF.DEBUG("OnPopupAdReceiveSuccess event received.");	}

	public void OnPopupAdReceiveFailed(object sender, IgawDisplayAd.Common.ErrorResult errorResult) {
	    DEF.DEBUG("OnPopupAdReceiveFailed event received. > errorCode : " + errorResult.errorCode + ", errorMessage : " + errorResult.errorMessage);	}
	    	public void OnPopupAdClosed(object sender, System.EventArgs args) {
	    DEF.DEBUG("OnPopupAdClosed event received.");
	}
}
