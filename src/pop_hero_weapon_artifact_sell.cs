/*
 * Shows the sell dialog for one artifact slot and carries out the sale. Open records the slot
 * index, and Refresh reads that entry's total points and two cash prices. Each of the two sell
 * buttons checks DEF.Cash, stores a price and how many points come back, and switches to the
 * confirm view. OnClick_Sell_OK then applies those stored values, empties the slot, saves and
 * refreshes the artifact panel.
 */
using UnityEngine;

public class pop_hero_weapon_artifact_sell : MonoBehaviour
{
    /// <summary>
    /// Index into DEF.gArtifactList set by Open; Refresh and OnClick_Sell_OK read the entry at this
    /// index as a filled slot.
    /// </summary>
    int m_ListIndex;
    long m_SellBasicCash;
    long m_SellCash;
    long m_NeedCash;

    long m_Point;
    long m_SellPoint;

    public pop_alert m_POPAlert;

    pop_motion m_POPMotion;

    pop_hero_weapon_artifact m_POPArtifact;

    UISprite m_UIIcon;
    UISprite m_UIIconBack;
    UILabel m_UIIconName;
    UILabel m_UIIconPoin;
    UILabel m_UIIconCash;
    UILabel m_UIIconBasicCash;

    UILabel m_UISell;
    UILabel m_UISellPoint;

    public void Open(int nListIndex)
    {
        m_ListIndex = nListIndex;
        gameObject.SetActive(true);
        m_POPMotion.Play();
        m_UIIcon.gameObject.SetActive(true);
        m_UISell.gameObject.SetActive(false);

        Refresh();
    }

    public void Refresh()
    {
        int _Index = DEF_Balancing_Artifact.GetInfoIndex(DEF.gArtifactList[m_ListIndex]);
        int _Grade = DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactList[m_ListIndex]);
        int _Level = DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactList[m_ListIndex]);

        m_Point = DEF_Balancing_Artifact.GetInfoTotalPoint(_Index, _Grade, _Level);
        m_SellCash = DEF_Balancing_Artifact.GetInfoSellCash(_Index, _Grade, _Level);
        m_SellBasicCash = DEF_Balancing_Artifact.GetInfoSellBasicCash(_Index, _Grade, _Level);

        m_UIIcon.spriteName = DEF_Balancing_Artifact.getSprite(_Index);
        m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(_Grade);
        m_UIIconName.text = DEF_Balancing_Artifact.getText(DEF.gArtifactList[m_ListIndex], _Index, _Grade, _Level, true, false);
        m_UIIconPoin.text = m_Point.ToString();
        m_UIIconCash.text = m_SellCash.ToString();
        m_UIIconBasicCash.text = m_SellBasicCash.ToString();
    }

    public void OnClick_Sell()
    {
        // m_NeedCash keeps the chosen price, so OnClick_Sell_OK charges the same amount that was
        // checked here.
        m_NeedCash = m_SellBasicCash;
        if (DEF.Cash >= m_NeedCash)
        {
            m_UIIcon.gameObject.SetActive(false);
            m_UISell.gameObject.SetActive(true);
            m_POPMotion.Play();
            // Integer division drops the remainder: 25 total points return 2.
            m_SellPoint = m_Point / 10;
            m_UISell.text = "10% 회수";
            m_UISellPoint.text = m_SellPoint.ToString();
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }
    public void OnClick_Sell_Cash()
    {
        // The path using the other cash price returns every point, so 25 total points return 25.
        m_NeedCash = m_SellCash;
        if (DEF.Cash >= m_NeedCash)
        {
            m_UIIcon.gameObject.SetActive(false);
            m_UISell.gameObject.SetActive(true);
            m_POPMotion.Play();
            m_SellPoint = m_Point;
            
            m_UISell.text = "100% 회수";
            m_UISellPoint.text = m_SellPoint.ToString();
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }


    /// <summary>
    /// Meant to follow a successful sell button, which sets m_SellPoint and m_NeedCash; without
    /// that, the values left from an earlier sale would be applied.
    /// </summary>
    public void OnClick_Sell_OK()
    {
        DEF.UseArtifact(m_SellPoint);
        // Writing -1 marks the slot as empty, so the panel's Refresh(true) below shows the empty
        // view for this focused slot.
        DEF.gArtifactList[m_ListIndex] = -1;
        DEF.UseCash(-m_NeedCash);
        DEF.SAVE();
        DEF.SAVE_NOW();
        m_POPArtifact.Refresh(true);

        gameObject.SetActive(false);

        // The name of the logged event depends only on whether the stored price is positive.
        if(m_NeedCash > 0)
        {
            MyFirebase.Log("Artifact_Sell_Cash", "{\"Best\":\"" + DEF.gBestInfinite + "\"}");

        }
        else
        {
            MyFirebase.Log("Artifact_Sell", "{\"Best\":\"" + DEF.gBestInfinite + "\"}");

        }
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void Init(pop_hero_weapon_artifact nPOPArtifact)
    {
        m_POPArtifact = nPOPArtifact;
        m_POPMotion = GetComponent<pop_motion>();
        m_UIIcon = transform.Find("icon").GetComponent<UISprite>();
        m_UIIconBack = m_UIIcon.transform.Find("icon_back").GetComponent<UISprite>();
        m_UIIconName = m_UIIcon.transform.Find("name").GetComponent<UILabel>();
        m_UIIconPoin = m_UIIcon.transform.Find("point").GetComponent<UILabel>();
        m_UIIconCash = m_UIIcon.transform.Find("button_cash").Find("cash").GetComponent<UILabel>();
        m_UIIconBasicCash = m_UIIcon.transform.Find("button").Find("cash").GetComponent<UILabel>();
        // The sell label and its point label form the confirm view that replaces the icon group
        // after a sell button succeeds.
        m_UISell = transform.Find("sell").GetComponent<UILabel>();
        m_UISellPoint = m_UISell.transform.Find("point").GetComponent<UILabel>();
    }
}
