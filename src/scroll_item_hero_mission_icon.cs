/*
 * Shows one hero from a mission's hero list, with a lock unless that hero is open.
 */
using UnityEngine;

public class scroll_item_hero_mission_icon : MonoBehaviour {
    private int                 m_List;
    private int                 m_Index;
    
    private UISprite            m_UIIcon;
    private UISprite            m_UILock;
    private Icon_star           m_UIStar;
    
    public void Refresh()
    {
        // m_List is the mission and m_Index the slot. The hero number found there draws the icon
        // and stars, and the lock is hidden only for numbers below DEF.gHeroOpen.
        int nIndex = DEF_Balancing_Hero_Mission.GetMissionList(m_List)[m_Index];
        DEF_Balancing_Hero.RefreshIcon(nIndex, m_UIIcon, m_UIStar, null, false);
        
        m_UILock.gameObject.SetActive(true);
        if (nIndex < DEF.gHeroOpen) {
            m_UILock.gameObject.SetActive(false);
        }
    }

    public void Init(int nList, int nIndex)
    {
        m_List  = nList;
        m_Index = nIndex;
        m_UIIcon = transform.Find("icon").GetComponent<UISprite>();
        m_UILock = transform.Find("lock").GetComponent<UISprite>();
        m_UIStar = transform.Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar.Init();
    }
}
