/*
 * Shows one hero in the infinite-mode starting picker as locked, already in the lineup, or
 * available. Clicking an available hero focuses it, and a second click adds it to the lineup.
 */
using UnityEngine;

public class scroll_item_infinite_starting : MonoBehaviour {
    private int                 m_Index;
    private pop_infinite_change m_POPChange;
    
    private UISprite            m_UIIcon;
    private UISprite            m_UILock;
    private UISprite            m_UISelected;
    private UISprite            m_UIFocus;
    private UILabel             m_UIPlus;
    private Icon_star           m_UIStar;

    public void Refresh()
    {
        DEF_Balancing_Hero.RefreshIcon(m_Index, m_UIIcon, m_UIStar, m_UIPlus, false);

        // Heroes at or above DEF.gHeroOpen are locked and tinted black. Open heroes are white and
        // show the selected mark when their index appears anywhere in DEF.gInfiniteStarting. Every
        // branch keeps the item active.
        if (DEF.gHeroOpen <= m_Index) {
            m_UILock.gameObject.SetActive(true);
            m_UIIcon.color = DEF.COLOR(0,0,0);
            this.gameObject.SetActive(true);
        }
        else {
            m_UILock.gameObject.SetActive(false);
            m_UIIcon.color = DEF.COLOR(255,255,255);
            bool bSelectRefresh = false;
            for (int i = 0; i < DEF.gInfiniteStarting.Length; i++) {
                if (DEF.gInfiniteStarting[i] == m_Index) {
                    bSelectRefresh = true;
                    break;
                }
            }
            if (bSelectRefresh) {
                m_UISelected.gameObject.SetActive(true);
                this.gameObject.SetActive(true);
            }
            else {
                m_UISelected.gameObject.SetActive(false);
                this.gameObject.SetActive(true);
            }
        }
    }
    public void OnClick()
    {
        // Locked or already selected heroes ignore clicks.
        if (m_UILock.gameObject.activeSelf || m_UISelected.gameObject.activeSelf) {
            return;
        }
        // The first click focuses this hero through the popup; a click while it is focused adds it
        // to the lineup.
        if (m_UIFocus.gameObject.activeSelf) {
            // The count of non-negative entries is used as the next slot, so filled slots are
            // expected at the front. With [3, 7, -1, -1] the count is 2, and slot 2 gets this hero
            // along with its MAX_COUNT as the hero count.
            int nSlotIndex = 0;
            for (int i = 0; i < DEF.gInfiniteStarting.Length; i++) {
                if (DEF.gInfiniteStarting[i] >= 0) {
                    nSlotIndex++;
                }
            }
            DEF.gInfiniteStarting[nSlotIndex] = (DEF.gInfiniteStarting[nSlotIndex] == -1)? m_Index : -1;
            DEF.gInfiniteHeroCount[nSlotIndex] = DEF_Balancing_Hero.MAX_COUNT(m_Index, false);
            m_POPChange.RefreshScroll(false);
            // Focus is cleared with -1 after the lineup changes.
            m_POPChange.SetFocus(-1);
        }
        else {
            m_UIFocus.gameObject.SetActive(true);
            m_POPChange.SetFocus(m_Index);
        }
    }
    public void SetFocus(int nIndex)
    {
        if (m_Index == nIndex) {
            m_UIFocus.gameObject.SetActive(true);
        }
        else {
            m_UIFocus.gameObject.SetActive(false);
        }
    }
    public void Init(pop_infinite_change nPOPChange, int nIndex)
    {
        m_Index         = nIndex;
        m_POPChange     = nPOPChange;
        m_UIIcon        = this.transform.Find("icon").GetComponent<UISprite>();
        m_UILock        = this.transform.Find("lock").GetComponent<UISprite>();
        m_UISelected    = this.transform.Find("selected").GetComponent<UISprite>();
        m_UIFocus       = this.transform.Find("focus").GetComponent<UISprite>();
        m_UIPlus        = this.transform.Find("plus").GetComponent<UILabel>();
        m_UIStar        = this.transform.Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar.Init();
    }
}
