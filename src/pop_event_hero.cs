/*
 * Offers a purchase that raises the three event hero slots held in DEF.gEventHero1, gEventHero2
 * and gEventHero3 to four stars. Open prices the offer into m_Gold and checks each slot, refilling
 * empty or already-starred ones through FindEventHero. RefreshIcon then draws the before and after
 * icons, the purchase counter and the result spines. The change buttons call FindEventHero for one
 * slot to cycle to another candidate. OnClick_Buy only starts the store request; the upgrade
 * itself runs in FixedUpdate once the static gBuy flag is true, using the m_Gold that Open
 * computed.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Text;

public class pop_event_hero : MonoBehaviour
{
    public pop_alert	    m_POPAlert;
    pop_motion	 m_POP;
    long		     m_Gold;
    /// <summary>
    /// Public and static, so it can be set from anywhere. FixedUpdate acts on it and resets it to
    /// false. Open and OnClick_Buy also clear it, so a true left over from earlier is dropped
    /// before a new offer or purchase.
    /// </summary>
    public static bool gBuy = false;


    UILabel	 m_UIGold;
    UILabel	 m_UIName;
    UILabel	 m_UICount;

    button_motion m_UIbefore1;
    button_motion m_UIAfter1;
    button_motion m_UIbefore2;
    button_motion m_UIAfter2;
    button_motion m_UIbefore3;
    button_motion m_UIAfter3;

    UISprite	 m_UIIconbefore1;
    UISprite	 m_UIIconAfter1;
    UISprite	 m_UIIconbefore2;
    UISprite	 m_UIIconAfter2;
    UISprite	 m_UIIconbefore3;
    UISprite	 m_UIIconAfter3;

    pop_motion m_UIPOPResult;
    UILabel m_UIResultGold;

    UILabel m_UIResultName1;
    UILabel m_UIResultName2;
    UILabel m_UIResultName3;

    SkeletonAnimation m_UIResultSpine1;
    SkeletonAnimation m_UIResultSpine2;
    SkeletonAnimation m_UIResultSpine3;

    StringBuilder m_TempStr = new StringBuilder();

    public page_hero    m_PageHero;

    public void Open()
	{
		gameObject.SetActive(true);
		m_POP.Play();

        gBuy = false;
        // Divides by 10 before multiplying by 60, so a Coin1000Cash of 1000 gives 6000. This value
        // fills both gold labels and is passed to UseGoldIAP on purchase, so it must be set here
        // before FixedUpdate can grant.
        m_Gold = DEF_Balancing.Coin1000Cash()/10*60;
        m_UIGold.text = DEF.GetGoldString(m_Gold);




        // 첫번째
        if (DEF.gEventHero1 >= 0)
        {
            // A slot whose hero has gained stars since it was chosen is reset to -1 so it is
            // picked again below; getHero is only called for indices of 0 or more.
            if (DEF_Balancing_Hero.getHero(DEF.gEventHero1).STAR > 0)
            {
                DEF.gEventHero1 = -1;
            }
        }

        if (DEF.gEventHero1 < 0)
        {
            // With the slot at -1, the forward search starts at index 0 and covers every opened
            // hero, so false means no zero-star hero is free for this slot. The popup then closes
            // with an alert, and the later slots and RefreshIcon are skipped.
            if (FindEventHero(0) == false)
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_EVENT_HERO));
                gameObject.SetActive(false);
                return;
            }
        }

        // 두번째
        if (DEF.gEventHero2 >= 0)
        {
            if (DEF_Balancing_Hero.getHero(DEF.gEventHero2).STAR > 0)
            {
                DEF.gEventHero2 = -1;
            }
        }

        if (DEF.gEventHero2 < 0)
        {
            // Same check as the first slot. FindEventHero skips indices held by the other slots,
            // so the newly picked hero never matches another slot.
            if (FindEventHero(1) == false)
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_EVENT_HERO));
                gameObject.SetActive(false);
                return;
            }
        }

        // 세번째
        if (DEF.gEventHero3 >= 0)
        {
            if (DEF_Balancing_Hero.getHero(DEF.gEventHero3).STAR > 0)
            {
                DEF.gEventHero3 = -1;
            }
        }

        if (DEF.gEventHero3 < 0)
        {
            if (FindEventHero(2) == false)
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_EVENT_HERO));
                gameObject.SetActive(false);
                return;
            }
        }

        // Reached only when all three slots hold a zero-star hero, either kept from before or just
        // found.
        RefreshIcon();
    }

    /// <summary>
    /// Sprite names come from the one-based hero number: slot index 4 gives "hero_5" for the before
    /// icon and "hero_5_5" for the after icon. m_TempStr is emptied before each name because it is
    /// reused for every string.
    /// </summary>
    public void RefreshIcon()
    {

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero1 + 1);
        m_UIIconbefore1.spriteName = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero1 + 1);
        m_TempStr.Append("_5");
        m_UIIconAfter1.spriteName = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero2 + 1);
        m_UIIconbefore2.spriteName = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero2 + 1);
        m_TempStr.Append("_5");
        m_UIIconAfter2.spriteName = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero3 + 1);
        m_UIIconbefore3.spriteName = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(DEF.gEventHero3 + 1);
        m_TempStr.Append("_5");
        m_UIIconAfter3.spriteName = m_TempStr.ToString();




        // Keeps the result popup's gold label in step with the m_Gold set by the latest Open.
        m_UIResultGold.text = DEF.GetGoldString(m_Gold);


        m_TempStr.Remove(0, m_TempStr.Length);
        // Shows the purchase counter, for example "2 / 3"; FixedUpdate increments it after each
        // purchase.
        m_TempStr.Append(DEF.gEventHeroCount);
        m_TempStr.Append(" / 3");
        m_UICount.text = m_TempStr.ToString();



        // Star level 4 matches the STAR value FixedUpdate assigns, so the result spines preview
        // the upgraded heroes.
        DEF_Balancing_Hero.SetHeroByStar(m_UIResultSpine1, DEF.gEventHero1, 4);
        DEF_Balancing_Hero.SetHeroByStar(m_UIResultSpine2, DEF.gEventHero2, 4);
        DEF_Balancing_Hero.SetHeroByStar(m_UIResultSpine3, DEF.gEventHero3, 4);
    }

    /// <summary>
    /// Advances slot 1 to another candidate. The return value is ignored because FindEventHero can
    /// still pick a hero by wrapping around while returning false. Both icon motions play after the
    /// sprites change.
    /// </summary>
    public void OnClick_ChangeHero_1()
    {
        FindEventHero(0);
        RefreshIcon();
        m_UIbefore1.Play();
        m_UIAfter1.Play();

    }

    public void OnClick_ChangeHero_2()
    {
        FindEventHero(1);
        RefreshIcon();
        m_UIbefore2.Play();
        m_UIAfter2.Play();
    }

    public void OnClick_ChangeHero_3()
    {
        FindEventHero(2);
        RefreshIcon();
        m_UIbefore3.Play();
        m_UIAfter3.Play();
    }

    /// <summary>
    /// Picks a zero-star hero for slot nIndex (0, 1 or 2 for gEventHero1, 2 or 3). It scans upward
    /// from the slot's current index plus one, skipping indices held by any slot, and returns true
    /// only when this forward scan finds one. If it finds none, a second scan from 0 takes the
    /// lowest zero-star hero not held by the other two slots, which may be the current one, and
    /// false is still returned. Example: gHeroOpen 6, zero-star heroes 1, 3, 4, 5 and slots 5, 3,
    /// 4. Slot 0 scans from 6, finds nothing, wraps to 1 and returns false.
    /// </summary>
    private bool FindEventHero(int nIndex)
    {
        int nCount = 0;

        // Copies of the slot values. Each copy is raised to the last qualifying index found after
        // the first, so a slot still equal to its copy means the forward scan assigned nothing to
        // it.
        int nMinSkipHero1 = DEF.gEventHero1;
        int nMinSkipHero2 = DEF.gEventHero2;
        int nMinSkipHero3 = DEF.gEventHero3;


        bool bRet = false;
        int nFind = DEF.gEventHero1+1;
        if (nIndex == 1)
        {
            nFind = DEF.gEventHero2 + 1;
        }
        else if (nIndex == 2)
        {
            nFind = DEF.gEventHero3 + 1;
        }


        // gHeroOpen bounds every scan, so only opened hero indices are considered.
        for (int i = nFind; i < DEF.gHeroOpen; ++i)
        {
            if (i == DEF.gEventHero1) continue;
            if (i == DEF.gEventHero2) continue;
            if (i == DEF.gEventHero3) continue;
            if (DEF_Balancing_Hero.getHero(i).STAR != 0) continue;

            ++nCount;

            if (bRet == false)
            {
                bRet = true;
                
                if (nIndex == 1)
                    DEF.gEventHero2 = i;
                else if (nIndex == 2)
                    DEF.gEventHero3 = i;
                else
                    DEF.gEventHero1 = i;
            }
            else
            {
                // Reached for every qualifying index after the first; only the copy for slot
                // nIndex is checked below.
                if (i > nMinSkipHero1)
                    nMinSkipHero1 = i;

                if (i > nMinSkipHero2)
                    nMinSkipHero2 = i;

                if (i > nMinSkipHero3)
                    nMinSkipHero3 = i;
            }
        }

        // Wrap-around for slot 0 when the forward scan found nothing. If no hero qualifies here
        // either, the slot keeps its value, which is -1 when called from Open.
        if (DEF.gEventHero1 == nMinSkipHero1)
        {
            if (nIndex == 0)
            {
                for (int i = 0; i < DEF.gHeroOpen; ++i)
                {
                    if (DEF_Balancing_Hero.getHero(i).STAR != 0) continue;
                    if (i == DEF.gEventHero2) continue;
                    if (i == DEF.gEventHero3) continue;

                    DEF.gEventHero1 = i;
                    break;
                }
            }
        }


        if (DEF.gEventHero2 == nMinSkipHero2)
        {
            if (nIndex == 1)
            {
                for (int i = 0; i < DEF.gHeroOpen; ++i)
                {
                    if (DEF_Balancing_Hero.getHero(i).STAR != 0) continue;
                    if (i == DEF.gEventHero1) continue;
                    if (i == DEF.gEventHero3) continue;

                    DEF.gEventHero2 = i;
                    break;
                }
            }
        }

        if (DEF.gEventHero3 == nMinSkipHero3)
        {
            if (nIndex == 2)
            {

                for (int i = 0; i < DEF.gHeroOpen; ++i)
                {
                    if (DEF_Balancing_Hero.getHero(i).STAR != 0) continue;
                    if (i == DEF.gEventHero1) continue;
                    if (i == DEF.gEventHero2) continue;

                    DEF.gEventHero3 = i;
                    break;
                }
            }
        }

        return bRet;
    }

    public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}


    /// <summary>
    /// Only starts the store purchase for "event_hero"; no hero or currency changes happen here.
    /// gBuy is cleared first, so only a true set after this call makes FixedUpdate grant.
    /// </summary>
    public void OnClick_Buy()
	{

        gBuy = false;
        MyIAP.GetInstance().BuyItem("event_hero");

    }


    public void OnClick_Finish()
    {
        m_UIPOPResult.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Caches every widget by child path. A renamed or missing child makes Find return null and the
    /// GetComponent call after it throw. The other methods assume these fields are set.
    /// </summary>
    void Awake()
    {
        m_POP = GetComponent<pop_motion>();

        m_UIGold = transform.Find("bonus").Find("gold").GetComponent < UILabel >();
        m_UIName = transform.Find("name").GetComponent<UILabel>();

        m_UICount = transform.Find("count").GetComponent<UILabel>();


        m_UIbefore1 = transform.Find("Grid_before").Find("scroll_icon_hero_1").GetComponent< button_motion >();
        m_UIAfter1 = transform.Find("Grid_After").Find("scroll_icon_hero_1").GetComponent< button_motion >();
        m_UIbefore2 = transform.Find("Grid_before").Find("scroll_icon_hero_2").GetComponent< button_motion >();
        m_UIAfter2 = transform.Find("Grid_After").Find("scroll_icon_hero_2").GetComponent< button_motion >();
        m_UIbefore3 = transform.Find("Grid_before").Find("scroll_icon_hero_3").GetComponent< button_motion >();
        m_UIAfter3 = transform.Find("Grid_After").Find("scroll_icon_hero_3").GetComponent< button_motion >();

        // icon
        m_UIIconbefore1 = m_UIbefore1.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconAfter1 = m_UIAfter1.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconbefore2 = m_UIbefore2.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconAfter2 = m_UIAfter2.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconbefore3 = m_UIbefore3.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconAfter3 = m_UIAfter3.transform.Find("icon").GetComponent<UISprite>();



        // result
        m_UIPOPResult = transform.Find("pop_event_hero_result").GetComponent<pop_motion>();
        m_UIResultGold = m_UIPOPResult.transform.Find("bonus").Find("gold").GetComponent<UILabel>();
        m_UIResultName1 = m_UIPOPResult.transform.Find("name1").GetComponent<UILabel>();
        m_UIResultName2 = m_UIPOPResult.transform.Find("name2").GetComponent<UILabel>();
        m_UIResultName3 = m_UIPOPResult.transform.Find("name3").GetComponent<UILabel>();
        m_UIResultSpine1 = m_UIPOPResult.transform.Find("spine1").GetComponent<SkeletonAnimation>();
        m_UIResultSpine2 = m_UIPOPResult.transform.Find("spine2").GetComponent<SkeletonAnimation>();
        m_UIResultSpine3 = m_UIPOPResult.transform.Find("spine3").GetComponent<SkeletonAnimation>();




    }



    /// <summary>
    /// Unity calls FixedUpdate only while this object is active, so the purchase flag is polled
    /// here each physics step while the popup is shown.
    /// </summary>
    void FixedUpdate()
	{

        if (gBuy)
        {
            // 1
            int nHero = DEF.gEventHero1;

            // Each slot's hero gets STAR 4, and its LEVEL and PLUS are read from the bounce tables
            // at that index, LEVEL_BOUNCE[4] and PLUS_BOUNCE[4]. The slot indices must be valid,
            // which Open checks before the offer is shown.
            DEF_Balancing_Hero.getHero(nHero).STAR = 4;
            DEF_Balancing_Hero.getHero(nHero).LEVEL = DEF_Balancing_Hero.LEVEL_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];
            DEF_Balancing_Hero.getHero(nHero).PLUS = DEF_Balancing_Hero.PLUS_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];

            // 2
            nHero = DEF.gEventHero2;

            DEF_Balancing_Hero.getHero(nHero).STAR = 4;
            DEF_Balancing_Hero.getHero(nHero).LEVEL = DEF_Balancing_Hero.LEVEL_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];
            DEF_Balancing_Hero.getHero(nHero).PLUS = DEF_Balancing_Hero.PLUS_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];

            // 3
            nHero = DEF.gEventHero3;

            DEF_Balancing_Hero.getHero(nHero).STAR = 4;
            DEF_Balancing_Hero.getHero(nHero).LEVEL = DEF_Balancing_Hero.LEVEL_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];
            DEF_Balancing_Hero.getHero(nHero).PLUS = DEF_Balancing_Hero.PLUS_BOUNCE[DEF_Balancing_Hero.getHero(nHero).STAR];







            // m_Gold is the value Open computed for this offer.
            DEF.UseGoldIAP(m_Gold);
            DEF.UseCash(28000*3);

            DEF.gEventHeroCount += 1;
			
			// Both save calls come after all the state changes above, so they include the new
			// stars, the currency use and the counter.
			DEF.SAVE();
            DEF.SAVE_NOW();


            // Cleared before the UI calls so one flag grants the upgrade only once.
            gBuy = false;

            // The result popup and the hero page refresh come last, after the data they display
            // has changed.
            m_UIPOPResult.Play();

            m_PageHero.RefreshHero();

        }
	}
}
