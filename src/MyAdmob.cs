/*
 * Drives the admob plugin's banner, interstitial and rewarded-video ads and keeps a UI banner
 * placeholder under RootInit in step with the native banner. Awake initialises the plugin, starts
 * both full-screen loads and subscribes to rewarded events. It then removes the banner it just
 * requested, so the banner stays hidden until ShowBanner. ShowVideo and ShowPOP request a fresh
 * load whenever they try to show, so later calls can find an ad ready.
 */
using UnityEngine;
using admob;

public class MyAdmob : MonoBehaviour
{
	static MyAdmob _instance;
	GameObject m_UIBanner;
	
	void Awake()
	{			
		// Needs a RootInit object with a child named banner; otherwise this line throws and the
		// rest of Awake does not run.
		m_UIBanner = ((Transform)GameObject.Find("RootInit").transform.Find("banner")).gameObject;
		
		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "Banner");

		Admob.Instance().loadInterstitial();
		Admob.Instance().loadRewardedVideo("ADMOB_REWARDED_UNIT_ID");
		admob.Admob.Instance().rewardedVideoEventHandler += onRewardedVideoEventHandler;

        HiddenBanner();


    }
	
	void onRewardedVideoEventHandler(string eventName, string msg) {
		Debug.Log("----------------- Rewarded Video -----------------");
		Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
		// Only onRewarded grants the reward, through MyUnityADS.AfterReward.
		if (eventName == AdmobEvent.onRewarded)
		{
			MyUnityADS.AfterReward();
		}
	}
	
	public static MyAdmob GetInstance()
	{		
		if (_instance == null)
		{
			_instance = new GameObject("MyAdmob").AddComponent<MyAdmob>();
		}
		return _instance;
	}
	
	/// <summary>
	/// Returns true only when a ready video was shown.
	/// </summary>
	public bool ShowVideo()
	{
		// ShowVideo
		if ( admob.Admob.Instance().isRewardedVideoReady())
		{
			admob.Admob.Instance().showRewardedVideo();
			admob.Admob.Instance().loadRewardedVideo("ADMOB_REWARDED_UNIT_ID");
			return true;
		}
		else
		{
			admob.Admob.Instance().loadRewardedVideo("ADMOB_REWARDED_UNIT_ID");
			return false;
		}
		
	}
	
	public void ShowPOP(bool Video)
	{
		// ShowPOP
		if ( DEF.g3000VIPRuby < 0 && DEF.gPuchaseTotal < 1000 )
		{
			DEF.DEBUG("SHOW ADMOB POP !!!!!!!!!!!!!!!!!!!");
			if (admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
			}
			else
			{
				admob.Admob.Instance().loadInterstitial();
			}
		}
		
	}
	public void LoadPOP()
	{
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().loadInterstitial();
		}
	}
	
	public void ShowEndBanner()
	{
		if ( DEF.g3000VIPRuby < 0 )
		{
		}
	}
	
	public void HiddenEndBanner()
	{
		admob.Admob.Instance().removeBanner("EndBanner");
	}
	
	public void ShowBanner()
	{
		if ( DEF.g3000VIPRuby < 0 )
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "Banner");
			m_UIBanner.gameObject.SetActive(true);
		}
	}
	
	public void HiddenBanner()
	{
		admob.Admob.Instance().removeBanner("Banner");
		m_UIBanner.gameObject.SetActive(false);
	}
}
