/*
 * Shows a ring draw. Open either presents the offer panel, with OK and More side by side and a
 * free or cash price label, or, with nJustResult, displays one given ring in the result panel with
 * OK centred. OnClick_Gatcha pays with a stored bonus or with cash, builds a ring id from three
 * random parts, adds it to the ring list, saves and shows it. Init must run first to cache the
 * child widgets. Closing refreshes the ring list on the upgrade page.
 */
using UnityEngine;

public class pop_get_ring : MonoBehaviour
{
    pop_motion	    m_POPList;
    pop_motion      m_POPFirst;
    UILabel m_POPFirstCash;
    UILabel m_POPFirstFree;

    UISprite m_Effect;

    UISprite m_FocusIcon;
    UISprite m_FocusIconBack;
    UILabel m_FocusIconName;
    UILabel m_FocusIconText;
    UISprite m_ButtonOK;
    UISprite m_ButtonMore;

    public pop_alert	        m_POPAlert;
    public page_upgrade_ring    m_PageUpgradeRing;

    Vector3         m_TempVec = new Vector3();




	public void Open(int nRing, bool nJustResult)
	{
		gameObject.SetActive(true);
        
        // Result-only mode hides the offer panel and the More button and centres OK at x 0.
        if (nJustResult)
        {
            m_POPList.gameObject.SetActive(true);
            m_POPList.Play();
            m_POPFirst.gameObject.SetActive(false);

            m_FocusIcon.spriteName = DEF_Balancing_Ring.getIconSprite(nRing);
            m_FocusIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(nRing);
            m_FocusIconName.text = DEF_Balancing_Ring.getName(nRing, 1);
            m_FocusIconText.text = DEF_Balancing_Ring.getText(nRing);


            m_ButtonOK.gameObject.SetActive(true);
            // localPosition returns a struct copy, so x is changed on m_TempVec and then written
            // back.
            m_TempVec = m_ButtonOK.transform.localPosition;
            m_TempVec.x = 0;
            m_ButtonOK.transform.localPosition = m_TempVec;

            m_ButtonMore.gameObject.SetActive(false);


        }
        else
        {
            m_POPList.gameObject.SetActive(false);
            m_POPFirst.gameObject.SetActive(true);
            m_POPFirst.Play();
            m_ButtonOK.gameObject.SetActive(true);
            m_TempVec = m_ButtonOK.transform.localPosition;
            m_TempVec.x = -80;
            m_ButtonOK.transform.localPosition = m_TempVec;

            m_ButtonMore.gameObject.SetActive(true);
            m_TempVec = m_ButtonMore.transform.localPosition;
            m_TempVec.x = 80;
            m_ButtonMore.transform.localPosition = m_TempVec;


            // A gBonus string longer than one character marks a free draw. OnClick_Gatcha uses the
            // same test to spend it instead of cash.
            if (DEF.gBonus.Length > 1)
            {
                m_POPFirstCash.gameObject.SetActive(false);
                m_POPFirstFree.gameObject.SetActive(true);
            }
            else
            {
                m_POPFirstCash.gameObject.SetActive(true);
                m_POPFirstFree.gameObject.SetActive(false);
            }
        }
    }



    public void OnClick_Gatcha()
    {
        // The draw is allowed with at least 50 cash or a pending bonus. The bonus is checked
        // first, so a free draw never touches cash.
        if (DEF.Cash >= 50 || DEF.gBonus.Length>1)
        {
            DEF.MISSION_DO(3);

            // Clearing gBonus uses up the free draw, so the next Open shows the cash label.
            if (DEF.gBonus.Length>1)
                DEF.gBonus = string.Empty;
            else
                DEF.UseCash(-50);




            // Random.Range with ints excludes the upper bound, so the symbol lies in 0 to
            // RING_SORT_COUNT - 1 before BlockRing maps it.
            int nRingSymbol = Random.Range(0, 1000) % DEF_Balancing_Ring.RING_SORT_COUNT;
            nRingSymbol = DEF_Balancing_Ring.BlockRing(nRingSymbol);

            int nRingLine = Random.Range(0, 1000) % 10;

            int nRingStage = 0;
            // The stage roll is 0 to 9999. A gRatingStage below 1 forces 0, which gives stage 0.
            // Exactly 1 forces 8500, which gives stage 1. Higher ratings use the roll, giving
            // stage 1 from 8000 upward.
            int nStageSucce = Random.Range(0, 100010) % 10000;
            if (DEF.gRatingStage < 1)
            {
                nStageSucce = 0;
            }
            else if (DEF.gRatingStage == 1)
            {
                nStageSucce = (int)(10000 * 0.85);
            }
                


            if (nStageSucce < 8000)
            {
                nRingStage = 0;
            }
            else
            {
                nRingStage = 1;
            }

            nRingStage += 1;
            nRingStage *= 1000;

            nRingLine *= 100;


            int nResult = nRingStage + nRingLine + nRingSymbol;

            DEF_Balancing_Ring.ListRingAdd(nResult);

          


            DEF.SAVE();
            DEF.SAVE_NOW();


            m_POPFirst.gameObject.SetActive(false);
            m_POPList.Play();

            m_FocusIcon.spriteName = DEF_Balancing_Ring.getIconSprite(nResult);
            m_FocusIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(nResult);
            m_FocusIconName.text = DEF_Balancing_Ring.getName(nResult, 1);
            m_FocusIconText.text = DEF_Balancing_Ring.getText(nResult);


            // Logs the draw with the market and best-mode value as a hand-built JSON string.
            MyFirebase.Log("Gatcha_Ring", "{\"Market\":\"" + RootInit.MARKET + "\",\"Best\":\"" + DEF.HeroBestHeroMode + "\"}");
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }

    /// <summary>
    /// The upgrade page's ring list is refreshed on close so it shows rings drawn here.
    /// </summary>
    public void OnClick_Close()
	{
		gameObject.SetActive(false);
        m_PageUpgradeRing.RefreshHaveRingList();
    }




    /// <summary>
    /// Must be called before Open; it caches both panels and the result widgets under "pop".
    /// </summary>
    public void Init()
    {
        m_POPList = transform.Find("pop").GetComponent<pop_motion>();
        m_POPFirst = transform.Find("pop_first").GetComponent<pop_motion>();

        m_POPFirstCash = m_POPFirst.transform.Find("button").Find("cash").GetComponent<UILabel>();
        m_POPFirstFree = m_POPFirst.transform.Find("button").Find("free").GetComponent<UILabel>();

        m_FocusIcon = transform.Find("pop").Find("icon").GetComponent<UISprite>();
        m_FocusIconBack = m_FocusIcon.transform.Find("back").GetComponent<UISprite>();
        m_Effect = m_FocusIcon.transform.Find("effect").GetComponent<UISprite>();
        m_FocusIconName = transform.Find("pop").Find("name").GetComponent<UILabel>();
        m_FocusIconText = transform.Find("pop").Find("text").GetComponent<UILabel>();
        m_ButtonOK = transform.Find("pop").Find("button").GetComponent<UISprite>();
        m_ButtonMore = transform.Find("pop").Find("button_more").GetComponent<UISprite>();
    }
}
