/*
 * Lazily created singleton that drives the TnkAd plugin for video, interstitial and offerwall ads,
 * and does nothing in the Windows or macOS editor. Each show call records in MyTnk_Handler.gSort
 * which ad was requested. The plugin's callbacks, addressed by the name "MyTnk_Handler", rely on
 * that value to decide how to react. After the offerwall opens, the next resume from pause queries
 * the earned points once.
 */
#region Using
using UnityEngine;
#endregion Using

public class MyTnk : MonoBehaviour {
    public static MyTnk GetInstance()
    {
        if( _instance == null )
        {
            GameObject go = new GameObject("MyTnk");
            _instance = go.AddComponent<MyTnk>();
        }
        return _instance;
    }

    #region Unity_function
    void Awake()
    {
		// On devices only: initialises the plugin, enables the video close button and preloads a
		// video ad whose events go to MyTnk_Handler.
		if( Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor )
        {
            TnkAd.Plugin.Instance.initInstance();
            TnkAd.Plugin.Instance.showVideoCloseButton( true );
            TnkAd.Plugin.Instance.prepareVideoAd( "VIDEO_AD", "MyTnk_Handler" );
        }
    }
    /// <summary>
    /// A resume with gOfferwall set means the user is returning from the offerwall. The flag is
    /// cleared first so only one points query goes out per visit.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
         if (pauseStatus == true)
         {
         }
         else if( gOfferwall == true )
         {
             gOfferwall = false;
             DEF.DEBUG("TNK_CHECK_REWARD");
            TnkAd.Plugin.Instance.queryPoint("MyTnk_Handler");
         }
    }
    #endregion

    #region Option
    public static void OnClick_Offerwall()
    {
		if( Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor )
        {
            DEF.DEBUG("##### MyTnk OnClick_Offerwall showAdList");
            gOfferwall = true;
            TnkAd.Plugin.Instance.setUserName( DEF.gRankingID );
            TnkAd.Plugin.Instance.showAdList("FREE RUBY");
            MyTnk_Handler.gSort = MyTnk_Handler.SORT.OFFER;
        }
    }

    /// <summary>
    /// If this interstitial fails, the handler sees SORT.END and falls back to MyIgaworks' finish
    /// button.
    /// </summary>
    public void OnClick_EndPOP()
    {
		if( Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor )
        {
            DEF.DEBUG("##### MyTnk OnClick_EndPOP");
            TnkAd.Plugin.Instance.prepareInterstitialAd("EndPOP", "MyTnk_Handler");
            TnkAd.Plugin.Instance.showInterstitialAd();
            MyTnk_Handler.gSort = MyTnk_Handler.SORT.END;
        }
    }
    /// <summary>
    /// If "POP_PPI" fails, the handler sees SORT.POP and starts its fallback chain.
    /// </summary>
    public void ShowPOP()
    {
		if( Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor )
        {
            DEF.DEBUG("##### MyTnk OnClick_InterstitialAd ");
            TnkAd.Plugin.Instance.prepareInterstitialAd("POP_PPI", "MyTnk_Handler");
            TnkAd.Plugin.Instance.showInterstitialAd();
            MyTnk_Handler.gSort = MyTnk_Handler.SORT.POP;
        }
    }
    #endregion

    public bool ShowVideo()
    {
        return false;
    }

    static bool gOfferwall = false;
    static MyTnk _instance = null;
}
