/*
 * Runs a diamond-priced shop for color-ball gatcha packs. Each of the four buy handlers compares
 * DEF.Diamond with its price constant. If the player has too few diamonds, it opens an alert and
 * logs a Firebase event; otherwise it opens the result popup with the matching SORT, and nothing
 * is charged yet. The result popup calls More to repeat a purchase through the same checks. Init
 * must run before OnClick_Open, since it finds the labels and the child result popup and passes
 * itself to that popup's Init.
 */
using UnityEngine;
using ScottGarland;

public class pop_color_shop : MonoBehaviour
{
    /// <summary>
    /// Public, so it is assigned from outside; Init does not set it. It shows the
    /// not-enough-diamonds message.
    /// </summary>
    public pop_alert m_POPAlert;

    /// <summary>
    /// These constants set both the price shown here and the amount the result popup charges,
    /// because its Open reads the same constants.
    /// </summary>
    public const int CASH_SMALL_SILVER = 200;
    public const int CASH_SMALL_GOLD = 500;
    public const int CASH_BIG_SILVER = 2000;
    public const int CASH_BIG_GOLD = 5000;

    private pop_motion m_UIPOP = null;
    private pop_color_shop_result m_POPResult = null;

    private UILabel m_UICashSilverSmall = null;
    private UILabel m_UICashGoldSmall = null;
    private UILabel m_UICashSilverBig = null;
    private UILabel m_UICashGoldBig = null;
    private UILabel m_UIDiamond = null;
    
    public void OnClick_Open()
    {
        this.gameObject.SetActive(true);
        this.m_UIPOP.Play();
        this.m_UICashSilverSmall.text = CASH_SMALL_SILVER.ToString();
        this.m_UICashGoldSmall.text = CASH_SMALL_GOLD.ToString();
        this.m_UICashSilverBig.text = CASH_BIG_SILVER.ToString();
        this.m_UICashGoldBig.text = CASH_BIG_GOLD.ToString();
        this.m_UIDiamond.text = DEF.Diamond.ToString();
    }
    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClick_Gatcha_OpenSilverSmall()
    {
        int cash = pop_color_shop.CASH_SMALL_SILVER;
        // This only checks the balance; the diamonds are taken later, when the buyer confirms in
        // the result popup. For example, with 150 diamonds, 150 < 200 holds, so the alert opens
        // instead of the result.
        if (DEF.Diamond < cash)
        {
            this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_DIAMOND));
            MyFirebase.Log("Diamond", "{\"COLORBALL\":\"SILVER_SMALL\"}");
        }
        else
        {
            this.m_POPResult.Open(pop_color_shop_result.SORT.SMALL_SILVER);
        }
    }
    public void OnClick_Gatcha_OpenGoldSmall()
    {
        int cash = pop_color_shop.CASH_SMALL_GOLD;
        if (DEF.Diamond < cash)
        {
            this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_DIAMOND));
            MyFirebase.Log("Diamond", "{\"COLORBALL\":\"GOLD_SMALL\"}");
        }
        else
        {
            this.m_POPResult.Open(pop_color_shop_result.SORT.SMALL_GOLD);
        }
    }
    public void OnClick_Gatcha_OpenSilver()
    {
        int cash = pop_color_shop.CASH_BIG_SILVER;
        if (DEF.Diamond < cash)
        {
            this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_DIAMOND));
            MyFirebase.Log("Diamond", "{\"COLORBALL\":\"SILVER_BIG\"}");
        }
        else
        {
            this.m_POPResult.Open(pop_color_shop_result.SORT.BIG_SILVER);
        }
    }
    public void OnClick_Gatcha_OpenGold()
    {
        int cash = pop_color_shop.CASH_BIG_GOLD;
        if (DEF.Diamond < cash)
        {
            this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_DIAMOND));
            MyFirebase.Log("Diamond", "{\"COLORBALL\":\"GOLD_BIG\"}");
        }
        else
        {
            this.m_POPResult.Open(pop_color_shop_result.SORT.BIG_GOLD);
        }
    }

    /// <summary>
    /// Sends a repeat request from the result popup back to the matching buy handler, so the
    /// balance check runs again before the popup reopens. A sort not listed here does nothing.
    /// </summary>
    public void More(pop_color_shop_result.SORT nSort)
    {
        if (nSort == pop_color_shop_result.SORT.SMALL_SILVER)
        {
            this.OnClick_Gatcha_OpenSilverSmall();
        }
        else if (nSort == pop_color_shop_result.SORT.SMALL_GOLD)
        {
            this.OnClick_Gatcha_OpenGoldSmall();
        }
        else if (nSort == pop_color_shop_result.SORT.BIG_SILVER)
        {
            this.OnClick_Gatcha_OpenSilver();
        }
        else if (nSort == pop_color_shop_result.SORT.BIG_GOLD)
        {
            this.OnClick_Gatcha_OpenGold();
        }
    }

    public void Init()
    {
        this.m_UIPOP = transform.GetComponent<pop_motion>();
        
        // The result popup is a child object; Init hands it this shop so that its MORE button can
        // call back into More.
        this.m_POPResult = this.transform.Find("pop_color_shop_result").GetComponent<pop_color_shop_result>();
        this.m_POPResult.Init(this);

        // These are fixed child paths. If a child is renamed, Find returns null and the chained
        // call throws.
        this.m_UICashSilverSmall = transform.Find("item_list").Find("Grid").Find("card_pack_silver").Find("button_buy").Find("jewel").GetComponent<UILabel>();
        this.m_UICashGoldSmall = transform.Find("item_list").Find("Grid").Find("card_pack_gold").Find("button_buy").Find("jewel").GetComponent<UILabel>();
        this.m_UICashSilverBig = transform.Find("item_list").Find("Grid").Find("card_box_silver").Find("button_buy").Find("jewel").GetComponent<UILabel>();
        this.m_UICashGoldBig = transform.Find("item_list").Find("Grid").Find("card_box_gold").Find("button_buy").Find("jewel").GetComponent<UILabel>();
        this.m_UIDiamond = transform.Find("diamond").GetComponent<UILabel>();
    }
    /// <summary>
    /// The label is refreshed every physics step, so the balance follows diamonds spent in the
    /// result popup while the shop stays open.
    /// </summary>
    private void FixedUpdate()
    {
        this.m_UIDiamond.text = DEF.Diamond.ToString();
    }
}
