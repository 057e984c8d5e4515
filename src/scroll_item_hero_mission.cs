/*
 * Shows one hero mission entry: four hero icons, three star-grade rows, six color rows and a
 * progress total. Init clones the icon template and binds nine rows, each with a wait button, a
 * claim button and a finish mark. Indexes 0–2 are the 4, 5 and 6 star rows, and 3–8 are color rows
 * 1 to 6. Refresh sets the star rows' state from DEF.gHeroMissionClear and the mission minimum,
 * then builds the colored label text from those states. A star click records the claim, saves, and
 * refreshes the row after a short delay.
 */
using UnityEngine;
using System;
using System.Collections;

public class scroll_item_hero_mission : MonoBehaviour {
    private int                 m_Index;
    private UILabel             m_UITitle;
    private UILabel             m_UIText4Star;
    private UILabel             m_UIText5Star;
    private UILabel             m_UIText6Star;
    private UILabel             m_UIText1Color;
    private UILabel             m_UIText2Color;
    private UILabel             m_UIText3Color;
    private UILabel             m_UIText4Color;
    private UILabel             m_UIText5Color;
    private UILabel             m_UIText6Color;
    private UILabel             m_UIMax;
    
    /// <summary>
    /// Row arrays of nine, in the order Init binds them: 0–2 are the star rows and 3–8 the color
    /// rows.
    /// </summary>
    private UISprite[]          m_UIButtonWait   = new UISprite[9];
    private UISprite[]          m_UIButtonClear  = new UISprite[9];
    private UISprite[]          m_UIClearStar    = new UISprite[9];
    /// <summary>
    /// Four icons, cloned in Init from one template.
    /// </summary>
    private scroll_item_hero_mission_icon[] m_UIIcon    = new scroll_item_hero_mission_icon[4];

    /// <summary>
    /// Shared builder for every label. Each use clears it first, and getColorMissionText clears it
    /// too, so that method is only called after a label's text has been taken.
    /// </summary>
    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    public void Refresh()
    {
        for (int i = 0; i < m_UIIcon.Length; i++) {
            m_UIIcon[i].Refresh();
        }
        // Only the three star rows are set here, and their clear flags are stored three per
        // mission at m_Index * 3 + i. A row is finished if its flag is positive, claimable if
        // GetListMissionMin reaches 3 + i, and waiting otherwise. With a minimum of 4, the 4 and 5
        // star rows are claimable and the 6 star row waits.
        for (int i = 0; i < 3; i++) {
            m_UIButtonWait[i].gameObject.SetActive(false);
            m_UIClearStar[i].gameObject.SetActive(false);
            m_UIButtonClear[i].gameObject.SetActive(false);
            int nAddress = m_Index * 3 + i;
            if (DEF.gHeroMissionClear[nAddress] > 0) {
                m_UIClearStar[i].gameObject.SetActive(true);
            }
            else if (DEF_Balancing_Hero_Mission.GetListMissionMin(m_Index) >= 3 + i) {
                m_UIButtonClear[i].gameObject.SetActive(true);
            }
            else {
                m_UIButtonWait[i].gameObject.SetActive(true);
            }
        }
        
        m_UITitle.text    = RootGlobal.HERO_MISSION_TITLE[m_Index];

        // Each star label is built the same way. The title is green if the row is finished and red
        // otherwise, and '[-]' ends that color. The mission text follows, in yellow when finished.
        // '[%]' is replaced by the grade number in the title and by the mission value in the text.
        m_TempStr.Remove(0, m_TempStr.Length);
        if (m_UIClearStar[0].gameObject.activeSelf) {
            m_TempStr.Append("[87FF00FF]");
        }
        else {
            m_TempStr.Append("[ff0000]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT_TITLE.Replace("[%]", "4"));
        m_TempStr.Append("[-] : ");
        if (m_UIClearStar[0].gameObject.activeSelf) {
            m_TempStr.Append("[ffdd00]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT[m_Index].Replace("[%]", DEF_Balancing_Hero_Mission.getMissionValue(m_Index, 0).ToString()));
        m_UIText4Star.text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        if (m_UIClearStar[1].gameObject.activeSelf) {
            m_TempStr.Append("[87FF00FF]");
        }
        else {
            m_TempStr.Append("[ff0000]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT_TITLE.Replace("[%]", "5"));
        m_TempStr.Append("[-] : ");
        if (m_UIClearStar[1].gameObject.activeSelf) {
            m_TempStr.Append("[ffdd00]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT[m_Index].Replace("[%]", DEF_Balancing_Hero_Mission.getMissionValue(m_Index, 1).ToString()));
        m_UIText5Star.text = m_TempStr.ToString();
        
        m_TempStr.Remove(0, m_TempStr.Length);
        if (m_UIClearStar[2].gameObject.activeSelf) {
            m_TempStr.Append("[87FF00FF]");
        }
        else {
            m_TempStr.Append("[ff0000]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT_TITLE.Replace("[%]", "6"));
        m_TempStr.Append("[-] : ");
        if (m_UIClearStar[2].gameObject.activeSelf) {
            m_TempStr.Append("[ffdd00]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT[m_Index].Replace("[%]", DEF_Balancing_Hero_Mission.getMissionValue(m_Index, 2).ToString()));
        m_UIText6Star.text = m_TempStr.ToString();

        // The color rows take their finished state from the current visibility of their finish
        // marks, which this method does not change.
        m_UIText1Color.text = getColorMissionText(0);
        m_UIText2Color.text = getColorMissionText(1);
        m_UIText3Color.text = getColorMissionText(2);
        m_UIText4Color.text = getColorMissionText(3);
        m_UIText5Color.text = getColorMissionText(4);
        m_UIText6Color.text = getColorMissionText(5);
        
        int nMaxValue = 0;
        int nCurValue = 0;

        // The maximum sums the values of all nine rows, while the current total sums only the
        // finished star rows. With star values 5, 5 and 10 and the first two finished, the current
        // total is 10.
        for (int i = 0; i < 9; i++) {
            nMaxValue += DEF_Balancing_Hero_Mission.getMissionValue(m_Index, i);
        }
        for (int i = 0; i < 3; i++) {
            if (m_UIClearStar[i].gameObject.activeSelf) {
                nCurValue += DEF_Balancing_Hero_Mission.getMissionValue(m_Index, i);
            }
        }
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(nCurValue);
        m_TempStr.Append(" [FF7900FF]/ ");
        m_TempStr.Append(nMaxValue);
        m_TempStr.Append("%");
        m_UIMax.text = m_TempStr.ToString();
    }
    /// <summary>
    /// Marks this mission's 4 star grade as claimed if it is not already. The save runs before the
    /// delayed Refresh, so the row reads the stored flag.
    /// </summary>
    public void OnClick_Star4()
    {
        int nAddress = m_Index * 3;
        if (DEF.gHeroMissionClear[nAddress] == 0) {
            DEF.gHeroMissionClear[nAddress] = 1;
            DEF.SAVE();
            DEF.SAVE_NOW();

            StartCoroutine(RefreshCoroutine());
        }
    }
    /// <summary>
    /// Same as OnClick_Star4, for the 5 star flag at offset 1.
    /// </summary>
    public void OnClick_Star5()
    {
        int nAddress = m_Index * 3 + 1;
        if (DEF.gHeroMissionClear[nAddress] == 0) {
            DEF.gHeroMissionClear[nAddress] = 1;
            DEF.SAVE();
            DEF.SAVE_NOW();

            StartCoroutine(RefreshCoroutine());
        }

    }
    /// <summary>
    /// Same as OnClick_Star4, for the 6 star flag at offset 2.
    /// </summary>
    public void OnClick_Star6()
    {
        int nAddress = m_Index * 3 + 2;
        if (DEF.gHeroMissionClear[nAddress] == 0) {
            DEF.gHeroMissionClear[nAddress] = 1;
            DEF.SAVE();
            DEF.SAVE_NOW();

            StartCoroutine(RefreshCoroutine());
        }
    }
    private IEnumerator RefreshCoroutine()
    {
        // Refresh runs 0.2 seconds after the click rather than at once.
        yield return new WaitForSeconds(0.2f);
        Refresh();
        yield return null;
    }

    /// <summary>
    /// nStar 0–5 maps to row 3 + nStar, which is both the widget row and the index passed to
    /// getMissionValue; the title shows nStar + 1. For nStar 2 the row is 5 and the title reads 3.
    /// Finished rows get magenta text instead of yellow.
    /// </summary>
    private string getColorMissionText(int nStar)
    {
        int nAddress = 3 + nStar;
        m_TempStr.Remove(0, m_TempStr.Length);
        if (m_UIClearStar[nAddress].gameObject.activeSelf) {
            m_TempStr.Append("[87FF00FF]");
        }
        else {
            m_TempStr.Append("[ff0000]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT_COLOR_TITLE.Replace("[%]", (nStar+1).ToString()));
        m_TempStr.Append("[-] : ");
        if (m_UIClearStar[nAddress].gameObject.activeSelf) {
            m_TempStr.Append("[FF00EDFF]");
        }        
        m_TempStr.Append(RootGlobal.HERO_MISSION_TEXT[m_Index].Replace("[%]", DEF_Balancing_Hero_Mission.getMissionValue(m_Index, nAddress).ToString()));
        return m_TempStr.ToString();
    }
    
    public void Init(int nIndex)
    {
        m_Index = nIndex;

        // The template under Grid is cloned four times into the same parent and then hidden, so
        // only the clones show. Each clone gets this mission's index and its own slot.
        scroll_item_hero_mission_icon instIcon = transform.Find("Grid").Find("scroll_item_hero_mission_icon").GetComponent<scroll_item_hero_mission_icon>();
        for (int i = 0; i < m_UIIcon.Length; i++) {
            m_UIIcon[i] = GameObject.Instantiate<scroll_item_hero_mission_icon>(instIcon, instIcon.transform.position, Quaternion.identity);
            // Scale is reset to 1 after parenting, because assigning transform.parent keeps world
            // scale and can leave a different local scale.
            m_UIIcon[i].transform.parent = instIcon.transform.parent;
            m_UIIcon[i].transform.localScale = new Vector3(1, 1, 1);
            m_UIIcon[i].gameObject.SetActive(true);
            m_UIIcon[i].Init(m_Index, i);
        }
        instIcon.gameObject.SetActive(false);
        
        m_UITitle       = transform.Find("title").GetComponent<UILabel>();
        m_UIText4Star   = transform.Find("4star").GetComponent<UILabel>();
        m_UIText5Star   = transform.Find("5star").GetComponent<UILabel>();
        m_UIText6Star   = transform.Find("6star").GetComponent<UILabel>();
        m_UIText1Color  = transform.Find("1color").GetComponent<UILabel>();
        m_UIText2Color  = transform.Find("2color").GetComponent<UILabel>();
        m_UIText3Color  = transform.Find("3color").GetComponent<UILabel>();
        m_UIText4Color  = transform.Find("4color").GetComponent<UILabel>();
        m_UIText5Color  = transform.Find("5color").GetComponent<UILabel>();
        m_UIText6Color  = transform.Find("6color").GetComponent<UILabel>();
		// Each row label holds its own 'button', 'button_success' and 'finish' children.
		m_UIButtonWait[0]= m_UIText4Star.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[1]= m_UIText5Star.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[2]= m_UIText6Star.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[3]= m_UIText1Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[4]= m_UIText2Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[5]= m_UIText3Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[6]= m_UIText4Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[7]= m_UIText5Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonWait[8]= m_UIText6Color.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonClear[0]= m_UIText4Star.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[1]= m_UIText5Star.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[2]= m_UIText6Star.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[3]= m_UIText1Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[4]= m_UIText2Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[5]= m_UIText3Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[6]= m_UIText4Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[7]= m_UIText5Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIButtonClear[8]= m_UIText6Color.transform.Find("button_success").GetComponent<UISprite>();
		m_UIClearStar[0] = m_UIText4Star.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[1] = m_UIText5Star.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[2] = m_UIText6Star.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[3] = m_UIText1Color.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[4] = m_UIText2Color.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[5] = m_UIText3Color.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[6] = m_UIText4Color.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[7] = m_UIText5Color.transform.Find("finish").GetComponent<UISprite>();
		m_UIClearStar[8] = m_UIText6Color.transform.Find("finish").GetComponent<UISprite>();
        m_UIMax         = transform.Find("max").GetComponent<UILabel>();
    }
}
