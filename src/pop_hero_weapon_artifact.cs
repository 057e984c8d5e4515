/*
 * Drives the artifact list panel, working on the shared DEF.gArtifactList, where a negative entry
 * marks an empty slot. Init clones twelve scroll items and wires the sell, slot and upgrade
 * sub-popups, handing each this panel so it can call Refresh or SetFocus after changing the list.
 * Open picks the first filled slot, Refresh redraws the count and items, and SetFocus fills the
 * detail area and passes the focus to every item.
 */
using UnityEngine;

public class pop_hero_weapon_artifact : MonoBehaviour
{
    /// <summary>
    /// -1 means nothing is focused; otherwise it is an index into DEF.gArtifactList, which may
    /// point at an empty slot.
    /// </summary>
    int m_Focus; //ARTIFACT INFO INDEX

    long m_NeedArtifact;

    pop_hero_weapon m_POPWeapon;
    pop_hero_weapon_artifact_sell m_POPSell;
    pop_hero_weapon_artifact_slot m_POPSlot;
    pop_hero_weapon_artifact_up m_POPUp;
    UIScrollView m_UIScroll;
    UIGrid m_UIGrid;
    UILabel m_UIHaveArtifact;
    UISprite m_UIIconBack;
    UISprite m_UIIcon;
    UILabel m_UIIconText;
    UILabel m_UINeedArtifact;
    UILabel m_UIEmpty;

    /// <summary>
    /// Sized for twelve items; Refresh and SetFocus call every element, so Init has to fill all
    /// twelve first.
    /// </summary>
    scroll_item_hero_artifact[] m_Item = new scroll_item_hero_artifact[12];

    public void Open()
    {
        gameObject.SetActive(true);
        // Example: a list of {-1, 305, -1} gives focus 1; a list of only negatives leaves focus at
        // -1, which SetFocus shows as the empty view.
        m_Focus = -1;
        for (int i = 0; i < DEF.gArtifactList.Length; ++i)
        {
            if (DEF.gArtifactList[i] >= 0)
            {
                m_Focus = i;
                break;
            }
        }
        Refresh(true);
    }

    public void Refresh(bool nSetFocus)
    {
        m_UIHaveArtifact.text = DEF.ARTIFACT.ToString();
        for (int i = 0; i < m_Item.Length; ++i)
        {
            m_Item[i].Refresh();
        }
        // Callers that have just set the focus themselves pass false, so that focus is not applied
        // a second time.
        if (nSetFocus)
        {
            SetFocus(m_Focus);
        }

    }

    public void OnClick_Shop()
    {
        m_POPWeapon.gameObject.SetActive(false);
    }
    public void OpenSlotPOP()
    {
        m_POPSlot.Open();
    }
    
    public void SetFocus(int nFocus)
    {
        if (nFocus < 0)
        {
            m_Focus = -1;
            m_UIEmpty.gameObject.SetActive(true);
            m_UIIconBack.gameObject.SetActive(false);
        }
        else
        {
            // An empty slot still becomes the focus index while the empty label is shown instead
            // of the detail icon.
            if (DEF.gArtifactList[nFocus] < 0)
            {
                m_Focus = nFocus;
                m_UIEmpty.gameObject.SetActive(true);
                m_UIIconBack.gameObject.SetActive(false);

            }
            else
            {
                m_Focus = nFocus;
                m_UIEmpty.gameObject.SetActive(false);
                m_UIIconBack.gameObject.SetActive(true);
                // Grade, index and level all come from the one stored list value and drive the
                // back sprite, icon, text and the points needed for the next level.
                int _Grade = DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactList[m_Focus]);
                int _Index = DEF_Balancing_Artifact.GetInfoIndex(DEF.gArtifactList[m_Focus]);
                int _Level = DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactList[m_Focus]);
                m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(_Grade);
                m_UIIcon.spriteName = DEF_Balancing_Artifact.getSprite(_Index);
                m_UIIconText.text = DEF_Balancing_Artifact.getText(DEF.gArtifactList[m_Focus],
                    _Index, _Grade, _Level, true, true);
                m_NeedArtifact = DEF_Balancing_Artifact.getNeedPointLevelUP(_Index, _Grade, _Level);
                m_UINeedArtifact.text = m_NeedArtifact.ToString();
            }


        }

        // Runs on every path, including the -1 case, so each item can update its own focus state.
        for (int i = 0; i < m_Item.Length; ++i)
        {
            m_Item[i].SetFocus(m_Focus);
        }
    }
    public void OnClick_Sell()
    {
        m_POPSell.Open(m_Focus);
    }

    public void OnClick_Upgrade()
    {
        m_POPUp.Open(m_Focus);
    }


    /// <summary>
    /// Must run before Open. The clones sit at the template's position under the same grid parent,
    /// with scale reset to one, and are numbered 0 to 11.
    /// </summary>
    public void Init(pop_hero_weapon nPOPWeapon)
    {
        m_POPWeapon = nPOPWeapon;
        m_UIHaveArtifact = transform.Find("artifact").GetComponent<UILabel>();
        m_UIIconBack = transform.Find("focus_info").GetComponent<UISprite>();
        m_UIIcon = m_UIIconBack.transform.Find("icon").GetComponent<UISprite>();
        m_UIIconText = m_UIIconBack.transform.Find("title").GetComponent<UILabel>();
        m_UINeedArtifact = m_UIIconBack.transform.Find("needartifact").GetComponent<UILabel>();
        m_UIEmpty = transform.Find("empty").GetComponent<UILabel>();
        m_POPSell = transform.Find("pop_hero_weapon_artifact_sell").GetComponent<pop_hero_weapon_artifact_sell>();
        m_POPSell.Init(this);

        m_POPSlot = transform.Find("pop_hero_weapon_artifact_slot").GetComponent<pop_hero_weapon_artifact_slot>();
        m_POPSlot.Init(this);

        m_POPUp = transform.Find("pop_hero_weapon_artifact_up").GetComponent<pop_hero_weapon_artifact_up>();
        m_POPUp.Init(this);

        m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        scroll_item_hero_artifact _item = m_UIGrid.transform.Find("scroll_item_hero_artifact").GetComponent<scroll_item_hero_artifact>();
        for (int i = 0; i < m_Item.Length; ++i)
        {
            m_Item[i] = Instantiate(_item, _item.transform.position, Quaternion.identity) as scroll_item_hero_artifact;
            m_Item[i].transform.parent = _item.transform.parent;
            m_Item[i].transform.localScale = new Vector3(1, 1, 1);
            m_Item[i].gameObject.SetActive(true);

            m_Item[i].Init(this, i);
        }
        // Hiding the template after cloning leaves only the twelve copies visible in the grid.
        _item.gameObject.SetActive(false);
    }
}
