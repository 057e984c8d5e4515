/*
 * Receives TnkAd plugin callbacks and mostly logs them. Its real actions depend on the static
 * gSort, set by MyTnk before each ad. A video that completes without being skipped grants the
 * reward through MyUnityADS.AfterReward. Failed interstitials fall back to other placements or to
 * MyIgaworks, and a close event can quit the app or reload the video.
 */
#region Using

using UnityEngine;
using TnkAd;

#endregion Using

public class MyTnk_Handler : TnkAd.EventHandler
{
    #region var

    public enum SORT
    {
        VIDEO = 0,
        END,
        POP,
        POP_CPC,
        OFFER,
    }
    public static SORT gSort;
    #endregion

    #region func

    public override void onLoad()
    {
        DEF.DEBUG("##### MyTnkHandler onLoad ");
    }
    public override void onShow()
    {
        DEF.DEBUG("##### TnkAd.Listener onShow ");
    }
    public override void onVideoCompleted(bool skipped)
    {
        DEF.DEBUG("##### MyTnkHandler onVideoCompleted ");
        if (skipped == false)
        {
            MyUnityADS.AfterReward();
        }
    }
    public override void onFailure(int errCode)
    {
        DEF.DEBUG("##### MyTnkHandler onFailure " + errCode );
        // Fallback chain: END goes straight to MyIgaworks. POP switches to SORT.POP_CPC and tries
        // the "POP_CPC" placement, and a second failure there shows the MyIgaworks interstitial.
        // Each step runs at most once per chain.
        if (gSort == SORT.END)
        {
            MyIgaworks.GetInstance().OnClick_FinisButton();
        }
        else if (gSort == SORT.POP)
        {
            DEF.DEBUG("##### MyTnk OnClick_InterstitialAd_Non");
            TnkAd.Plugin.Instance.prepareInterstitialAd("POP_CPC", "MyTnk_Handler");
            TnkAd.Plugin.Instance.showInterstitialAd();
            gSort = SORT.POP_CPC;
        }
        else if (gSort == SORT.POP_CPC)
        {
            MyIgaworks.GetInstance().OnClick_InterstitialAd();
        }
    }

	public override void onReturnQueryPoint( int point)
	{
		DEF.DEBUG("###############################");
		DEF.DEBUG( "OFFERWALL SUCCESS : JEWEL " + point);
		DEF.DEBUG("###############################");
    }
	public override void onReturnPurchaseItem(long curPoint, long seqId )
	{
		DEF.DEBUG("##### onReturnPurchaseItem point = " + curPoint );
		DEF.DEBUG("##### onReturnPurchaseItem seqId = " + seqId );
		DEF.DEBUG( "############################### OFFERWALL FINAL : " + curPoint );
    }
    public override void onReturnQueryPublishState(int state)
    {
		DEF.DEBUG("##### onReturnQueryPublishState " + state );
    }
    public override void onClose(int type)
    {
		DEF.DEBUG("##### onClose " + type );
        // Close type 2 quits the app. Type 0 while gSort is VIDEO prepares the next video so one
        // stays ready.
        if (type == 2) Application.Quit();
        if (type == 0 && gSort == SORT.VIDEO)
        {
            DEF.DEBUG("##### MyTnkHandler video Load ");
            TnkAd.Plugin.Instance.prepareVideoAdOnce("VIDEO_AD", "MyTnk_Handler");
        }
    }
    #endregion

}
