/*
 * Offers five in-app purchase event gifts that pay gold. Open hides the banner ad, refreshes the
 * finish markers from DEF.gEventGift1 to 5 and computes each gift's gold from
 * DEF_Balancing.Coin1000Cash. A click starts the purchase through MyIAP and stores that gift's
 * gold in the static gEventGold. When the static gEventFinsish flag is raised, FixedUpdate shows a
 * finish alert once and refreshes the markers. Awake finds the child buttons and labels that the
 * other methods use.
 */
using UnityEngine;

public class pop_event_gift : MonoBehaviour 
{
    /// <summary>
    /// Each click clears this flag. FixedUpdate clears it again after handling it, so each raise
    /// produces one alert.
    /// </summary>
    public static bool gEventFinsish = false;
    /// <summary>
    /// Holds the gold of the most recently clicked gift, overwritten on each click.
    /// </summary>
    public static long gEventGold = 0;

    /// <summary>
    /// Filled on each Open; its index matches the order of the gift buttons.
    /// </summary>
    private long[] m_Gold = new long[5];
    private int m_Select = -1;

    public pop_alert m_POPAlert;

    private pop_motion m_POPMotion;
    private UISprite m_UIButtonFinish_1;
    private UISprite m_UIButtonFinish_2;
    private UISprite m_UIButtonFinish_3;
    private UISprite m_UIButtonFinish_4;
    private UISprite m_UIButtonFinish_5;

    private UILabel m_UIGold_1;
    private UILabel m_UIGold_2;
    private UILabel m_UIGold_3;
    private UILabel m_UIGold_4;
    private UILabel m_UIGold_5;

    public void Open()
    {
        MyAdmob.GetInstance().HiddenBanner();
        this.gameObject.SetActive(true);
        this.m_POPMotion.Play();

        this.Refresh();

        // Long integer math divides by 10 before multiplying, so the remainder is dropped first.
        // For example, a base of 1234 gives 123, and the gifts come to 369, 1230, 3690, 6150 and
        // 12300.
        this.m_Gold[0] = DEF_Balancing.Coin1000Cash() / 10L * 3L;
        this.m_Gold[1] = DEF_Balancing.Coin1000Cash() / 10L * 10L;
        this.m_Gold[2] = DEF_Balancing.Coin1000Cash() / 10L * 30L;
        this.m_Gold[3] = DEF_Balancing.Coin1000Cash() / 10L * 50L;
        this.m_Gold[4] = DEF_Balancing.Coin1000Cash() / 10L * 100L;

        this.m_UIGold_2.text = DEF.GetGoldString(this.m_Gold[1]);
        this.m_UIGold_3.text = DEF.GetGoldString(this.m_Gold[2]);
        this.m_UIGold_4.text = DEF.GetGoldString(this.m_Gold[3]);
        this.m_UIGold_5.text = DEF.GetGoldString(this.m_Gold[4]);
    }

    public void Refresh()
    {
        // All five finish markers are shown first; each one whose DEF.gEventGift value is 0 is
        // then hidden.
        this.m_UIButtonFinish_1.gameObject.SetActive(true);
        this.m_UIButtonFinish_2.gameObject.SetActive(true);
        this.m_UIButtonFinish_3.gameObject.SetActive(true);
        this.m_UIButtonFinish_4.gameObject.SetActive(true);
        this.m_UIButtonFinish_5.gameObject.SetActive(true);

        if (DEF.gEventGift1 == 0)
        {
            this.m_UIButtonFinish_1.gameObject.SetActive(false);
        }
        if (DEF.gEventGift2 == 0)
        {
            this.m_UIButtonFinish_2.gameObject.SetActive(false);
        }
        if (DEF.gEventGift3 == 0)
        {
            this.m_UIButtonFinish_3.gameObject.SetActive(false);
        }
        if (DEF.gEventGift4 == 0)
        {
            this.m_UIButtonFinish_4.gameObject.SetActive(false);
        }
        if (DEF.gEventGift5 == 0)
        {
            this.m_UIButtonFinish_5.gameObject.SetActive(false);
        }
    }

    public void OnClick_Event1()
    {
        // The flag is cleared before the purchase starts, so an earlier completion cannot raise
        // this gift's alert.
        pop_event_gift.gEventFinsish = false;
        // Each button maps to a fixed product ID; buttons 2 to 5 use event_gift_3 to event_gift_6.
        MyIAP.GetInstance().BuyItem("event_gift_1", string.Empty);
        this.m_Select = 0;

        // m_Select picks this gift's entry from the amounts computed in Open.
        pop_event_gift.gEventGold = this.m_Gold[this.m_Select];
    }

    public void OnClick_Event2()
    {
        pop_event_gift.gEventFinsish = false;
        MyIAP.GetInstance().BuyItem("event_gift_3", string.Empty);
        this.m_Select = 1;

        pop_event_gift.gEventGold = this.m_Gold[this.m_Select];
    }
    
    public void OnClick_Event3()
    {
        pop_event_gift.gEventFinsish = false;
        MyIAP.GetInstance().BuyItem("event_gift_4", string.Empty);
        this.m_Select = 2;

        pop_event_gift.gEventGold = this.m_Gold[this.m_Select];
    }
    
    public void OnClick_Event4()
    {
        pop_event_gift.gEventFinsish = false;
        MyIAP.GetInstance().BuyItem("event_gift_5", string.Empty);
        this.m_Select = 3;

        pop_event_gift.gEventGold = this.m_Gold[this.m_Select];
    }

    public void OnClick_Event5()
    {
        pop_event_gift.gEventFinsish = false;
        MyIAP.GetInstance().BuyItem("event_gift_6", string.Empty);
        this.m_Select = 4;

        pop_event_gift.gEventGold = this.m_Gold[this.m_Select];
    }

    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    void Awake()
    {
        this.m_POPMotion = transform.GetComponent<pop_motion>();
        
        // These are fixed child paths under "Grid". If one is renamed, Find returns null and the
        // chained call throws.
        this.m_UIButtonFinish_1 = transform.Find("Grid").Find("event_1").Find("button_finish").GetComponent<UISprite>();
        this.m_UIButtonFinish_2 = transform.Find("Grid").Find("event_2").Find("button_finish").GetComponent<UISprite>();
        this.m_UIButtonFinish_3 = transform.Find("Grid").Find("event_3").Find("button_finish").GetComponent<UISprite>();
        this.m_UIButtonFinish_4 = transform.Find("Grid").Find("event_4").Find("button_finish").GetComponent<UISprite>();
        this.m_UIButtonFinish_5 = transform.Find("Grid").Find("event_5").Find("button_finish").GetComponent<UISprite>();

        this.m_UIGold_1 = transform.Find("Grid").Find("event_1").Find("gold").GetComponent<UILabel>();
        this.m_UIGold_2 = transform.Find("Grid").Find("event_2").Find("gold").GetComponent<UILabel>();
        this.m_UIGold_3 = transform.Find("Grid").Find("event_3").Find("gold").GetComponent<UILabel>();
        this.m_UIGold_4 = transform.Find("Grid").Find("event_4").Find("gold").GetComponent<UILabel>();
        this.m_UIGold_5 = transform.Find("Grid").Find("event_5").Find("gold").GetComponent<UILabel>();
    }

    /// <summary>
    /// Checks the static completion flag every physics step while the popup is active.
    /// </summary>
    void FixedUpdate()
    {
        if (pop_event_gift.gEventFinsish)
        {
            pop_event_gift.gEventFinsish = false;
            this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_IAP_FINISH));
            this.Refresh();
        }
    }
}
