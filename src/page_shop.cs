/*
 * Drives the shop page with its ruby, gold and diamond panels. The Open methods choose which panel
 * is active and hide the ad banner. Buttons start store purchases, reward videos, offerwalls, or a
 * cash-for-gold exchange that goes through a confirm popup. Rewards are queued in static flags and
 * counts that any code can set; Update checks them every frame, grants the amount, saves and shows
 * the result popup. UpdateVideoButton switches each video button between play and a countdown on
 * both this page and the hero page. Init must run first, since it looks up every child object the
 * other members use.
 */
using UnityEngine;
using System.Collections;

public class page_shop : MonoBehaviour {

    //1
    public pop_ranking_id m_POPRankingID;
    private pop_ruby_package m_POPRubyPackage;
    private pop_gold_package m_POPGoldPackage;
    private pop_motion m_UIPOPRuby = null;
    private pop_motion m_UIPOPGold = null;
    private pop_motion m_UIPOPDiamond = null;
    private pop_motion m_UIPOPResult = null;
    private UILabel m_UIPOPResultRuby = null;
    private UILabel m_UIPOPResultRubyBonus = null;
    private UILabel m_UIPOPResultCoin = null;
    private UILabel m_UIPOPResultDiamond = null;
    private UILabel m_UIChangeGoldBounce = null;
    private UILabel m_UIChangeGold1000;
    private UILabel m_UIChangeGold100;
    private UILabel m_UIGoldVideoCoin = null;
    private UILabel m_UIGoldVideoTime = null;
    private UISprite m_UIGoldVideoPlay = null;
    private UILabel m_UIRubyVideoTime = null;
    private UISprite m_UIRubyVideoPlay = null;

    //2-1
    private pop_motion m_POPGoldConfirm;
    /// <summary>
    /// Records which exchange the confirm popup is for: 1 for the larger amount, 2 for the smaller,
    /// and -1 when none is pending.
    /// </summary>
    private int m_GoldBuy = -1;

    //3
    public pop_alert m_UIPOPAlert;


    //1_result-1
    public static bool gFreeVideoRuby = false;
    public static bool gFreeVideoGold = false;
    public static long gFreeVideoRubyCount = 0;
    public static long gFreeVideoGoldCount = 0;
    public static bool gFreeVideoDiamond = false;
    public static long gFreeVideoDiamondCount = 0;

    //1_result-2
    public page_hero m_PageHero = null;
    /// <summary>
    /// Labels on the hero page that mirror this page's video countdowns; UpdateVideoButton writes
    /// to both sets.
    /// </summary>
    public UILabel m_UIHeroGoldVideoTime = null;
    public UILabel m_UIHeroGoldVideoPlay = null;
    public UILabel m_UIHeroRubyVideoTime = null;
    public UILabel m_UIHeroRubyVideoPlay = null;


    #region Open
    public void OpenRuby()
    {
        gameObject.SetActive(true);
        m_UIPOPRuby.gameObject.SetActive(true);
        m_UIPOPGold.gameObject.SetActive(false);
        m_UIPOPDiamond.gameObject.SetActive(false);

        m_UIPOPRuby.Play();

        // Requests the server time inside a coroutine that yields once after making the call.
        StartCoroutine(GetServerTime());
        MyAdmob.GetInstance().HiddenBanner();
        MyAdmob.GetInstance().LoadPOP();
    }

    /// <summary>
    /// Calls the request and then yields one frame; nothing here waits for a reply.
    /// </summary>
    IEnumerator GetServerTime()
    {
        MyCheckTime.GetInstance().getServerTime(true);
        yield return null;
    }

    public void OpenGold()
    {
        gameObject.SetActive(true);
        m_UIPOPRuby.gameObject.SetActive(false);
        m_UIPOPGold.gameObject.SetActive(true);

        m_UIPOPGold.Play();

        m_UIPOPDiamond.gameObject.SetActive(false);

        m_POPGoldPackage.Open();

        // The two exchange labels show 20 and 2 times Coin1000Cash. These are the same multipliers
        // that OnClick_GoldBuyFinal queues for choices 1 and 2.
        m_UIChangeGold1000.text = DEF.GetGoldString(DEF_Balancing.Coin1000Cash() * 20);
        m_UIChangeGold100.text = DEF.GetGoldString(DEF_Balancing.Coin1000Cash() * 2);

        m_UIGoldVideoCoin.text = DEF.GetGoldString(DEF_Balancing.CoinBounceVideo());

        StartCoroutine(GetServerTime());
        MyAdmob.GetInstance().HiddenBanner();
        MyAdmob.GetInstance().LoadPOP();
    }

    public void OpenDiamond()
    {
        gameObject.SetActive(true);
        m_UIPOPRuby.gameObject.SetActive(false);
        m_UIPOPGold.gameObject.SetActive(false);

        m_UIPOPDiamond.gameObject.SetActive(false);

        m_UIPOPDiamond.Play();

        MyAdmob.GetInstance().HiddenBanner();
    }

    /// <summary>
    /// Acts on the pending m_GoldBuy choice. If there is enough cash, it saves and queues the gold
    /// through gFreeVideoGold, so Update grants it and shows the result. For example, choice 2
    /// needs at least 2000 cash and queues Coin1000Cash() * 2 gold. If cash is short, it opens the
    /// low-cash alert instead. In every case the choice resets to -1 and the popup closes, so
    /// pressing again without reopening does nothing.
    /// </summary>
    public void OnClick_GoldBuyFinal()
    {
        if (m_GoldBuy == 1)
        {
            if (DEF.Cash >= 20000)
            {
                DEF.UseCash(-20000);
                DEF.SAVE();
                gFreeVideoGold = true;
                gFreeVideoRubyCount = 0;
                gFreeVideoGoldCount = DEF_Balancing.Coin1000Cash() * 20;
            }
            else
            {
                m_UIPOPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
            }
        }
        else if (m_GoldBuy == 2)
        {
            if (DEF.Cash >= 2000)
            {
                DEF.UseCash(-2000);
                DEF.SAVE();
                gFreeVideoGold = true;
                gFreeVideoRubyCount = 0;
                gFreeVideoGoldCount = DEF_Balancing.Coin1000Cash() * 2;
            }
            else
            {
                m_UIPOPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
            }
        }

        m_GoldBuy = -1;
        m_POPGoldConfirm.OnClick_Close();
    }

    /// <summary>
    /// Opens the confirm popup and records choice 1; the trade happens only in
    /// OnClick_GoldBuyFinal.
    /// </summary>
    public void OnClick_ButtonBuyCoinBy10000Cash()
    {
        m_POPGoldConfirm.Play();
        m_GoldBuy = 1;
    }

    public void OnClick_ButtonBuyCoinBy1000Cash()
    {
        m_POPGoldConfirm.Play();
        m_GoldBuy = 2;
    }
    #endregion

    #region OnClick
    /// <summary>
    /// The banner comes back only when the hero page is not active.
    /// </summary>
    public void OnClick_Close()
    {
        gameObject.SetActive(false);

        if (!m_PageHero.gameObject.activeSelf)
        {
            MyAdmob.GetInstance().ShowBanner();
        }
    }

    public void OnClick_ShowVideoRuby()
    {
        if (MyUnityADS.ShowUnityAds(MyUnityADS.FROM.BUY_FREE_CASH)) { }
    }


    public void OnClick_ShowVideoGold()
    {
        if (MyUnityADS.ShowUnityAds(MyUnityADS.FROM.BUY_FREE_COIN)) { }
    }

    public void OnClick_ResultPOP()
    {
        m_UIPOPResult.OnClick_Close();
    }
    #endregion

    #region BuyIAP
    /// <summary>
    /// Each purchase button passes a fixed product id and a prefix to the purchase helper; no
    /// currency is granted in this method.
    /// </summary>
    public void OnClick_Buy_3000()
    {
        MyIAP.GetInstance().BuyItem("robin_3000_won", "IOS_");
    }
    public void OnClick_Buy_11000()
    {
        MyIAP.GetInstance().BuyItem("robin_11000_won", "IOS_");
    }
    public void OnClick_Buy_33000()
    {
        MyIAP.GetInstance().BuyItem("robin_33000_won", "IOS_");
    }
    public void OnClick_Buy_55000()
    {
        MyIAP.GetInstance().BuyItem("robin_55000_won", "IOS_");
    }
    public void OnClick_Buy_110000()
    {
        MyIAP.GetInstance().BuyItem("robin_110000_won", "IOS_");
    }

    public void OnClick_Buy_Diamond_11000()
    {
        MyIAP.GetInstance().BuyItem("diamond_11000", "IOS_");
    }
    public void OnClick_Buy_Diamond_33000()
    {
        MyIAP.GetInstance().BuyItem("diamond_33000", "IOS_");
    }
    public void OnClick_Buy_Diamond_55000()
    {
        MyIAP.GetInstance().BuyItem("diamond_55000", "IOS_");
    }
    public void OnClick_Buy_Diamond_99000()
    {
        MyIAP.GetInstance().BuyItem("diamond_99000", "IOS_");
    }

    public void OnClick_Buy_3000_vip_gold()
    {
        MyIAP.GetInstance().BuyItem("robin_base_package_gold", "IOS_");
    }

    public void OnClick_Buy_3000_vip_ruby()
    {
        MyIAP.GetInstance().BuyItem("robin_base_package_ruby", "IOS_");
    }
    #endregion

    #region OnClick_Offerwall
    /// <summary>
    /// Offerwalls need a ranking id. If it is empty, the popup asking for one opens instead.
    /// </summary>
    public void OnClick_Offerwall_TNK()
    {
        if (DEF.gRankingID.Length < 1)
        {
            m_POPRankingID.Open_popNeed();
            return;
        }
        else
        {
            MyTnk.OnClick_Offerwall();
        }
    }

    public void OnClick_Offerwall_Igaworks()
    {
        if (DEF.gRankingID.Length < 1)
        {
            m_POPRankingID.Open_popNeed();
            return;
        }
        else
        {
            MyIgaworks.OnClick_Offerwall();
        }
    }
    #endregion

    #region Init
    /// <summary>
    /// Looks up child objects by fixed names, so a renamed or missing child makes the lookup fail.
    /// Both package popups are given this page as their owner.
    /// </summary>
    public void Init()
    {
        //1
        m_UIPOPRuby = transform.Find("ruby").GetComponent<pop_motion>();
        m_UIPOPGold = transform.Find("gold").GetComponent<pop_motion>();
        m_UIPOPDiamond = transform.Find("diamond").GetComponent<pop_motion>();
        m_UIPOPResult = transform.Find("pop_result").GetComponent<pop_motion>();

        m_UIGoldVideoCoin = m_UIPOPGold.transform.Find("video").Find("coin").GetComponent<UILabel>();
        m_UIGoldVideoTime = m_UIPOPGold.transform.Find("video").Find("time").GetComponent<UILabel>();
        m_UIGoldVideoPlay = m_UIPOPGold.transform.Find("video").Find("button_play").GetComponent<UISprite>();

        m_UIRubyVideoTime = m_UIPOPRuby.transform.Find("video").Find("time").GetComponent<UILabel>();
        m_UIRubyVideoPlay = m_UIPOPRuby.transform.Find("video").Find("button_play").GetComponent<UISprite>();


        m_POPRubyPackage = m_UIPOPRuby.transform.Find("pop_ruby_package").GetComponent<pop_ruby_package>();
        m_POPRubyPackage.Init(this);
        m_POPGoldPackage = m_UIPOPGold.transform.Find("pop_gold_package").GetComponent<pop_gold_package>();
        m_POPGoldPackage.Init(this);

        m_UIPOPResultRuby = m_UIPOPResult.transform.Find("pop").Find("ruby").GetComponent<UILabel>();
        m_UIPOPResultRubyBonus = m_UIPOPResultRuby.transform.Find("bonus").GetComponent<UILabel>();

        m_UIPOPResultCoin = m_UIPOPResult.transform.Find("pop").Find("coin").GetComponent<UILabel>();
        m_UIPOPResultDiamond = m_UIPOPResult.transform.Find("pop").Find("diamond").GetComponent<UILabel>();

        m_UIChangeGoldBounce = m_UIPOPGold.transform.Find("change").Find("bounce").GetComponent<UILabel>();
        m_UIChangeGold1000 = m_UIPOPGold.transform.Find("change").Find("bounce_big").GetComponent<UILabel>();
        m_UIChangeGold100 = m_UIPOPGold.transform.Find("basic").Find("bounce").GetComponent<UILabel>();


        //2
        m_POPGoldConfirm = transform.Find("gold").Find("pop_gold_confirm").GetComponent<pop_motion>();
    }
    #endregion

    #region Update
    /// <summary>
    /// Checks the ruby, gold and diamond flags in that order. For each flag that is set, it shows
    /// the result popup with only that currency's label, clears the flag, grants the count, saves
    /// with both SAVE and SAVE_NOW, and writes the count to the label. All three counts are zeroed
    /// after each grant, so if two flags are set in the same frame, the later one grants 0.
    /// </summary>
    void Update()
    {
        if (gFreeVideoRuby)
        {
            m_UIPOPResult.Play();
            m_UIPOPResultRuby.gameObject.SetActive(true);
            m_UIPOPResultRubyBonus.gameObject.SetActive(false);
            m_UIPOPResultCoin.gameObject.SetActive(false);
            m_UIPOPResultDiamond.gameObject.SetActive(false);
            // The flag is cleared before the grant, so each time it is set yields exactly one
            // payout.
            gFreeVideoRuby = false;

            DEF.UseCashIAP(gFreeVideoRubyCount);
            DEF.SAVE();
            DEF.SAVE_NOW();

            m_UIPOPResultRuby.text = "" + gFreeVideoRubyCount;

            gFreeVideoRubyCount = 0;
            gFreeVideoGoldCount = 0;
            gFreeVideoDiamondCount = 0;
        }

        if (gFreeVideoGold)
        {
            m_UIPOPResult.Play();
            m_UIPOPResultRuby.gameObject.SetActive(false);
            m_UIPOPResultRubyBonus.gameObject.SetActive(false);
            m_UIPOPResultCoin.gameObject.SetActive(true);
            m_UIPOPResultDiamond.gameObject.SetActive(false);
            gFreeVideoGold = false;

            DEF.UseGoldIAP(gFreeVideoGoldCount);
            DEF.SAVE();
            DEF.SAVE_NOW();

            m_UIPOPResultCoin.text = "" + gFreeVideoGoldCount;

            gFreeVideoRubyCount = 0;
            gFreeVideoGoldCount = 0;
            gFreeVideoDiamondCount = 0;
        }

        if (gFreeVideoDiamond)
        {
            m_UIPOPResult.Play();
            m_UIPOPResultRuby.gameObject.SetActive(false);
            m_UIPOPResultRubyBonus.gameObject.SetActive(false);
            m_UIPOPResultCoin.gameObject.SetActive(false);
            m_UIPOPResultDiamond.gameObject.SetActive(true);
            gFreeVideoDiamond = false;

            DEF.UseDiamondIAP(gFreeVideoDiamondCount);
            DEF.SAVE();
            DEF.SAVE_NOW();

            m_UIPOPResultDiamond.text = "" + gFreeVideoDiamondCount;

            gFreeVideoRubyCount = 0;
            gFreeVideoGoldCount = 0;
            gFreeVideoDiamondCount = 0;
        }
    }
    #endregion

    #region UpdateVideoButton
    /// <summary>
    /// A cooldown of zero means the video is ready: the play button shows and the countdown hides.
    /// Otherwise, the difference between the cooldown and the server time is scaled by 0.001 and
    /// truncated. For example, a difference of 90500 gives 90, which is passed to the time
    /// formatter.
    /// </summary>
    public void UpdateVideoButton()
    {
        if (DEF.gVideoCashTime == 0)
        {
            m_UIRubyVideoTime.gameObject.SetActive(false);
            m_UIRubyVideoPlay.gameObject.SetActive(true);
            m_UIHeroRubyVideoTime.gameObject.SetActive(false);
            m_UIHeroRubyVideoPlay.gameObject.SetActive(true);
        }
        else
        {
            m_UIRubyVideoTime.gameObject.SetActive(true);
            m_UIRubyVideoPlay.gameObject.SetActive(false);
            m_UIHeroRubyVideoTime.gameObject.SetActive(true);
            m_UIHeroRubyVideoPlay.gameObject.SetActive(false);

            long tCurrentMinusTime = (long)((DEF.gVideoCashTime - DEF.gServerTime) * 0.001f);
            if (tCurrentMinusTime > 0)
            {
                m_UIRubyVideoTime.text = DEF.GetIngTimeFormat(tCurrentMinusTime, false);
                m_UIHeroRubyVideoTime.text = DEF.GetIngTimeFormat(tCurrentMinusTime, false);
            }
            else
            {
                // When the remaining time reaches zero or below, the cooldown resets here. The
                // label keeps its last text, and the switch to the play button happens on the next
                // call.
                DEF.gVideoCashTime = 0;
            }
        }

        // The gold video follows the same rules, using its own cooldown time.
        if (DEF.gVideoGoldTime == 0)
        {
            m_UIGoldVideoTime.gameObject.SetActive(false);
            m_UIGoldVideoPlay.gameObject.SetActive(true);
            m_UIHeroGoldVideoTime.gameObject.SetActive(false);
            m_UIHeroGoldVideoPlay.gameObject.SetActive(true);
        }
        else
        {
            m_UIGoldVideoTime.gameObject.SetActive(true);
            m_UIGoldVideoPlay.gameObject.SetActive(false);
            m_UIHeroGoldVideoTime.gameObject.SetActive(true);
            m_UIHeroGoldVideoPlay.gameObject.SetActive(false);

            long tCurrentMinusTime = (long)((DEF.gVideoGoldTime - DEF.gServerTime) * 0.001f);
            if (tCurrentMinusTime > 0)
            {
                m_UIGoldVideoTime.text = DEF.GetIngTimeFormat(tCurrentMinusTime, false);
                m_UIHeroGoldVideoTime.text = DEF.GetIngTimeFormat(tCurrentMinusTime, false);
            }
            else
            {
                DEF.gVideoGoldTime = 0;
            }
        }
    }
    #endregion

}
