/*
 * Runs the ring-selling screen. Init clones one template icon per ring slot in the balancing list,
 * and each icon is given this page and its index. Select and UnSelect keep a running gold total
 * and count, and RefreshText redraws the focus panel and the totals. Selling goes through a
 * confirm popup; Sell pays out, removes the selected rings, saves and reopens the page with
 * nothing selected. Close hands control back to the upgrade page so its ring list and focus are
 * refreshed. Init must run before Open, because Open uses the icons and scroll view that Init
 * looks up.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class page_sell_ring : MonoBehaviour {

    //PageUpgradeRing
    private page_upgrade_ring m_PageUpgradeRing;
    //info
    private long m_SellGold = 0;
    private long m_SellCount = 0;
    //content > POP
    private pop_sell_confirm m_POPSellConfirm;
    //content
    private UILabel m_UIEmptyText;
    private UISprite m_FocusIcon;
    private UISprite m_FocusIconBack;
    private UILabel m_FocusIconName;
    private UILabel m_FocusIconText;
    //content > sell
    private UILabel m_UISellGold;
    private UILabel m_UISellCount;

    //scroll
    private UIScrollView m_UIScroll;
    /// <summary>
    /// Sized once from the ring list length when the component is created. Init fills every slot,
    /// and Open and Sell index it by the same positions, so they rely on the list keeping this
    /// length.
    /// </summary>
    private scroll_icon_sell_ring[] m_UIRing = new scroll_icon_sell_ring[DEF_Balancing_Ring.GetListRing().Length];
    private UIGrid m_UIGrid;

    /// <summary>
    /// A buffer reused on every refresh of the count label instead of building a new string each
    /// time.
    /// </summary>
    private StringBuilder m_TempStr = new StringBuilder();

    /// <summary>
    /// nSelect is a ring index to preselect, or negative for none. The totals are zeroed only after
    /// the icons refresh, and before the preselected icon is clicked, so anything that click adds
    /// starts from zero. With no selection, RefreshText(-1) shows the empty text instead of the
    /// focus panel.
    /// </summary>
    public void Open(int nSelect)
    {
        gameObject.SetActive(true);

        for (int i = 0; i < m_UIRing.Length; i++)
        {
            m_UIRing[i].Refresh();
        }

        m_UIScroll.ResetPosition();
        m_UIGrid.Reposition();

        m_SellGold = 0;
        m_SellCount = 0;

        if (nSelect >= 0)
        {
            m_UIRing[nSelect].OnClick();
        }
        else
        {
            RefreshText(-1);
        }
    }

    /// <summary>
    /// The upgrade page's ring list and slot focus are rebuilt on close, since a sale may have
    /// removed rings it was showing.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);

        m_PageUpgradeRing.RefreshHaveRingList();
        m_PageUpgradeRing.RefreshFocusToSlotRing();
    }

    /// <summary>
    /// Each call adds one ring's sell price, and UnSelect subtracts the same price, so selecting
    /// and then unselecting a ring restores both totals. For example, selecting rings priced 100
    /// and 250 gives count 2 and gold 350.
    /// </summary>
    public void Select(int nRing)
    {
        m_SellCount++;
        m_SellGold += DEF_Balancing_Ring.getSellPrice(nRing);
        RefreshText(nRing);
    }

    public void UnSelect(int nRing)
    {
        m_SellCount--;
        m_SellGold -= DEF_Balancing_Ring.getSellPrice(nRing);
        RefreshText(nRing);
    }

    #region RefreshText
    /// <summary>
    /// A non-negative nRing fills the focus panel with that ring's sprites, name and text. A
    /// negative value hides the panel and shows the empty text. The gold and count labels are
    /// rewritten in both cases.
    /// </summary>
    private void RefreshText(int nRing)
    {
        if (nRing >= 0)
        {
            m_UIEmptyText.gameObject.SetActive(false);

            m_FocusIcon.gameObject.SetActive(true);
            m_FocusIconBack.gameObject.SetActive(true);
            m_FocusIconName.gameObject.SetActive(true);
            m_FocusIconText.gameObject.SetActive(true);

            m_FocusIcon.spriteName = DEF_Balancing_Ring.getIconSprite(nRing);
            m_FocusIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(nRing);
            m_FocusIconName.text = DEF_Balancing_Ring.getName(nRing, 2);
            m_FocusIconText.text = DEF_Balancing_Ring.getText(nRing);
        }
        else
        {
            m_UIEmptyText.gameObject.SetActive(true);

            m_FocusIcon.gameObject.SetActive(false);
            m_FocusIconBack.gameObject.SetActive(false);
            m_FocusIconName.gameObject.SetActive(false);
            m_FocusIconText.gameObject.SetActive(false);
        }


        m_UISellGold.text = "" + m_SellGold;
        
        // Clears the shared buffer first. With 3 rings selected, the label reads (3/30).
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("(");
        m_TempStr.Append("" + m_SellCount);
        m_TempStr.Append("/");
        m_TempStr.Append(30);
        m_TempStr.Append(")");
        m_UISellCount.text = "" + m_TempStr;
    }
    #endregion

    #region OnClick
    public void OnClick_Sell()
    {
        // Only shows the confirm popup with the current gold total; nothing is sold or removed
        // here.
        m_POPSellConfirm.Open(m_SellGold);
    }

    /// <summary>
    /// Pays out the selected total, removes the rings, rebuilds the list, saves, and reopens
    /// with no selection.
    /// </summary>
    public void Sell()
    {
        DEF.UseGoldIAP(m_SellGold);

        // Each pass removes one selected ring and then restarts the scan from index 0. Removing
        // only marks the entry free, so indices stay put until ListRingRefresh packs the list
        // below. This repeats until a full pass finds nothing selected.
        bool Loop = true;
        while (Loop)
        {
            Loop = false;
            for (int i = 0; i < DEF_Balancing_Ring.GetListRing().Length; i++)
            {
                if (m_UIRing[i].IsSelected())
                {
                    m_UIRing[i].OffSelect();
                    DEF_Balancing_Ring.ListRingRemove(i);

                    DEF.DEBUG("Remove Index : " + i);

                    Loop = true;
                    break;
                }
            }
        }
        // Runs once, after every selected entry has been removed, so the indices the loop used
        // stayed fixed until this point.
        DEF_Balancing_Ring.ListRingRefresh();
        DEF.SAVE();
        // Saves before reopening. Open(-1) refreshes every icon and zeroes the totals, so the sold
        // selection does not carry over.
        Open(-1);
    }
    #endregion

    #region Init
    /// <summary>
    /// Must run once, before Open. The confirm popup is given this page as its owner.
    /// </summary>
    public void Init(page_upgrade_ring nPageUpgradeRing)
    {
        //1stPageUpgradeRing
        m_PageUpgradeRing = nPageUpgradeRing;

        //2
        m_POPSellConfirm = transform.Find("pop_sell_confirm").GetComponent<pop_sell_confirm>();
        m_POPSellConfirm.Init(this);

        //3
        m_UIEmptyText = transform.Find("empty_text").GetComponent<UILabel>();
        // The back sprite is the parent node; the icon, name and text are looked up under it.
        m_FocusIconBack = transform.Find("focus_icon").GetComponent<UISprite>();
        m_FocusIcon = m_FocusIconBack.transform.Find("icon").GetComponent<UISprite>();
        m_FocusIconName = m_FocusIconBack.transform.Find("name").GetComponent<UILabel>();
        m_FocusIconText = m_FocusIconBack.transform.Find("text").GetComponent<UILabel>();

        //4
        m_UISellGold = transform.Find("coin").GetComponent<UILabel>();
        m_UISellCount = transform.Find("text").GetComponent<UILabel>();

        //5-1
        m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        // The one icon placed in the scene acts as a template. Each ring gets a copy under the
        // same grid parent, with unit scale and its own index. The template is then hidden so that
        // only the copies show.
        scroll_icon_sell_ring tMoldScroll = m_UIGrid.transform.Find("scroll_icon_sell_ring").GetComponent<scroll_icon_sell_ring>();
        for (int i = 0; i < m_UIRing.Length; i++)
        {
            m_UIRing[i] = (scroll_icon_sell_ring)GameObject.Instantiate(tMoldScroll, tMoldScroll.transform.position, Quaternion.identity);
            m_UIRing[i].transform.parent = tMoldScroll.transform.parent;
            m_UIRing[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_UIRing[i].gameObject.SetActive(true);
            m_UIRing[i].Init(this, i);
        }
        tMoldScroll.gameObject.SetActive(false);
    }
    #endregion

}
