/*
 * Confirmation popup that unlocks the next hero slot for either cash or gold. Open stores the
 * price and shows the matching label, and OnClick_Buy later uses whichever label is visible to
 * decide which currency to charge. Init must supply the hero page and cache the labels before Open
 * is used.
 */
using UnityEngine;

public class pop_hero_buy : MonoBehaviour {

    int                             m_Hero;
    int                             m_Cash;
    int                             m_Coin;

    page_hero                       m_PageHero;

    pop_motion                      m_POP;
    UILabel                         m_UICash;
    UILabel                         m_UICoin;

    public pop_alert                m_POPAlert;


    /// <summary>
    /// The sign of the argument picks the currency: a positive value is a cash price, anything else
    /// is a gold price negated. For example, Open(-500) sets the coin price to 500, and Open(0)
    /// shows the coin label with 0.
    /// </summary>
    public void                     Open(int nCash)
    {
        m_POP.Play();

        if (nCash > 0)
        {
            m_Cash = nCash;
            m_Coin = 0;
        }
        else
        {
            m_Cash = 0;
            m_Coin = nCash * -1;
        }

        if (m_Cash > 0)
        {
            m_UICash.gameObject.SetActive(true);
            m_UICoin.gameObject.SetActive(false);

            m_UICash.text = m_Cash.ToString();
        }
        else
        {
            m_UICash.gameObject.SetActive(false);
            m_UICoin.gameObject.SetActive(true);

            m_UICoin.text = m_Coin.ToString();
        }
    }

    public void                     OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void                     OnClick_Buy()
    {
        // The currency is chosen from which label Open left active, not from the stored prices.
        if (m_UICash.gameObject.activeSelf)
        {
            if (DEF.Cash >= m_Cash)
            {
                // A successful buy raises the unlocked-hero count, charges the currency, saves,
                // and refreshes both hero views. Only the cash path logs an analytics event, named
                // from m_Hero + 1 with the best stage as JSON.
                DEF.gHeroOpen++;

                DEF.UseCash(-m_Cash);
                DEF.SAVE();

                m_PageHero.RefreshHero();
                m_PageHero.RefreshHeroInfo();

                OnClick_Close();

                MyFirebase.Log("Hero_Open" + ( m_Hero + 1 ), "{\"Stage\":\"" + DEF.HeroBestHeroMode+ "\"}");
            }
            else
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
            }
        }
        else
        {
                if (DEF.GOLD >= m_Coin)
                {
                    DEF.gHeroOpen++;

                    DEF.UseGold(-m_Coin);
                    DEF.SAVE();

                    m_PageHero.RefreshHero();
                    m_PageHero.RefreshHeroInfo();

                    OnClick_Close();
                }
                else
                {
                    m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_GOLD));
                }
        }
    }

    public void                     Init(page_hero nPageHero)
    {
        m_PageHero = nPageHero;

        m_POP = transform.GetComponent<pop_motion>();
        m_UICash = transform.Find("pop").Find("cash").GetComponent<UILabel>();
        m_UICoin = transform.Find("pop").Find("coin").GetComponent<UILabel>();
    }
}
