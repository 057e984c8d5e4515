/*
 * Runs the gold package panel in the shop. Before the package is owned, the panel shows the
 * one-time gold bonus and the daily amount. After that, it switches between a reward button and a
 * countdown to the next daily claim. Init must run first, because Open, FixedUpdate and
 * OnClick_Reward use the UI references it caches. Ownership and the last claim time both come from
 * DEF.g3000VIPGold.
 */
using UnityEngine;

public class pop_gold_package : MonoBehaviour {

    long m_DayCoin;
    long m_RewardGold;

    page_shop m_PageShop;

    UISprite m_UIButton_After;
    UISprite m_UIButton_Before;
    UILabel m_UIButton_BeforeGold;
    UISprite m_UIButton_After_ButtonReward;
    UILabel m_UIButton_After_Time;
    UILabel m_UIButton_After_Gold;
    UILabel m_UIButton_Before_Text2;

    public void                     Open()
    {
        // Both amounts are 20 times a balancing value: the one-time gold uses Coin1000Cash and the
        // daily gold uses CoinBounceVideo.
        m_RewardGold = DEF_Balancing.Coin1000Cash() * 20L;
        m_UIButton_BeforeGold.text = DEF.GetGoldString(m_RewardGold) + " 획득";

        m_DayCoin = DEF_Balancing.CoinBounceVideo() * 20L;
        m_UIButton_After_Gold.text = DEF.GetGoldString(m_DayCoin);
        // The [%] placeholder in the template text is filled with the formatted daily amount.
        m_UIButton_Before_Text2.text = "2.매일 평생 [%] 골드 지급".Replace("[%]", DEF.GetGoldString(m_DayCoin));
    }

    public void                     Init(page_shop nPageShop)
    {
        m_PageShop = nPageShop;
        
        m_UIButton_After = transform.Find("button_after").GetComponent<UISprite>();
        m_UIButton_Before = transform.Find("button_before").GetComponent<UISprite>();
        m_UIButton_BeforeGold = m_UIButton_Before.transform.Find("bonus_ruby").Find("gold").GetComponent<UILabel>();

        m_UIButton_After_Time = m_UIButton_After.transform.Find("time").GetComponent<UILabel>();
        m_UIButton_After_ButtonReward = m_UIButton_After.transform.Find("button").GetComponent<UISprite>();
        m_UIButton_After_Gold = m_UIButton_After_ButtonReward.transform.Find("gold").GetComponent<UILabel>();
        m_UIButton_Before_Text2 = transform.Find("button_before").Find("text_2").GetComponent<UILabel>();
    }

    public void                     OnClick_Reward()
    {
        // Server time is refreshed before the check so the claim compares against current server
        // time.
        MyCheckTime.GetInstance().getServerTime(true);

        // Both times go through the same integer steps, which drop milliseconds first, so only
        // their whole seconds are compared. A base time later than the stored claim time allows
        // one grant, and that base time is then stored so a second click does not pay again.
        if (DEF.gServerTimeBase / 1000 * 60 * 60 > DEF.g3000VIPGold / 1000 * 60 * 60)
        {
            DEF.UseGoldIAP(m_DayCoin);
            DEF.g3000VIPGold = DEF.gServerTimeBase;
            DEF.SAVE();
        }
    }

    void                            FixedUpdate()
    {
        Refresh();
    }

    /// <summary>
    /// A negative g3000VIPGold means the package is not owned and the purchase side is shown. Any
    /// other value means it is owned and holds the server base time of the last claim.
    /// </summary>
    void                            Refresh()
    {
        if (DEF.g3000VIPGold < 0)
        {
            if (m_UIButton_After.gameObject.activeSelf) { m_UIButton_After.gameObject.SetActive(false); }
            if (!m_UIButton_Before.gameObject.activeSelf) { m_UIButton_Before.gameObject.SetActive(true); }
        }
        else
        {
            if (!m_UIButton_After.gameObject.activeSelf) { m_UIButton_After.gameObject.SetActive(true); }
            if (m_UIButton_Before.gameObject.activeSelf) { m_UIButton_Before.gameObject.SetActive(false); }

            // Claimed in the current period: the countdown is shown in seconds until base plus 24
            // hours. For example, a base one hour behind gServerTime gives (86,400,000 −
            // 3,600,000) × 0.001 = 82,800.
            if (DEF.gServerTimeBase / 1000 * 60 * 60 == DEF.g3000VIPGold / 1000 * 60 * 60)
            {
                if (!m_UIButton_After_Time.gameObject.activeSelf) { m_UIButton_After_Time.gameObject.SetActive(true); }
                if (m_UIButton_After_ButtonReward.gameObject.activeSelf) { m_UIButton_After_ButtonReward.gameObject.SetActive(false); }

                long tNext = (long)((((DEF.gServerTimeBase + (24 * 60 * 60 * 1000L)) - DEF.gServerTime) * 0.001f));
                m_UIButton_After_Time.text = DEF.GetIngTimeFormat(tNext, false);
            }
            else if (DEF.gServerTimeBase / 1000 * 60 * 60 > DEF.g3000VIPGold / 1000 * 60 * 60)
            {
                if (m_UIButton_After_Time.gameObject.activeSelf) { m_UIButton_After_Time.gameObject.SetActive(false); }
                if (!m_UIButton_After_ButtonReward.gameObject.activeSelf) { m_UIButton_After_ButtonReward.gameObject.SetActive(true); }
            }
        }
    }
}
