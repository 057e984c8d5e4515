/*
 * Drives the popup for equipping a weapon into one slot of one hero. Init must run first: it finds
 * the widgets and clones the 100 list icons. Open then shows the weapon already in the slot, or
 * the owned weapons of one set if the slot is empty. The tab handlers, SetFocus and Refresh share
 * m_Set, m_Weapon and m_WeaponListIndex. These fields decide which entry of
 * DEF_Balancing_Hero.GetHeroWeaponList(false) the equip and unequip buttons act on.
 */
using UnityEngine;
using System.Text;

public class pop_heros_weapon : MonoBehaviour {
    private int m_Hero;
    private int m_Slot;
    public pop_alert m_POPAlert;
    private pop_motion m_POP;                   // 팝업을 컨트롤할 pop_motion 스크립트
    private pop_hero_detail m_POPDetail;
    private UIScrollView m_UIScroll;
    private UIGrid m_UIGrid;                    // 아이템의 수치들을 Grid형식으로 정렬시킬 Grid
    /// <summary>
    /// The size of 100 fixes how many icons Init clones. Every Refresh and SetFocus loop runs over
    /// all of them.
    /// </summary>
    private icon_hero_weapon[] m_IconHeroWeapon = new icon_hero_weapon[100];            // Grid에 넣을 icon_hero_weapon(스크립트)
    /// <summary>
    /// The weapon kind that this slot accepts, taken from the hero's WeaponSort in Open.
    /// OnClick_SetOn compares the chosen weapon's SORT() with it.
    /// </summary>
    private DEF_Balancing_Hero.WEAPON m_Weapon;
    private DEF_Balancing_Hero.WEAPON_SET m_Set;
    private UISprite m_UISort;
    private UILabel m_UIText;                   // 아이템의 정보
    private UILabel m_UISetText;                // 아이템 슬롯의 이름
    private struct_hero_weapon m_FocusWeapon;
    private UISprite m_SetWeaponGrade;          // 세팅된 아이템의 레벨
    private UISprite m_SetWeaponFocus;          // 세팅된 아이템을 나타냄
    private UISprite m_SetWeaponIcon;           // 세팅된 아이템의 아이콘을 나타냄
    private UISprite m_SetWeaponBase;           // 세팅된 아이템의 기본을 나타냄
    private UILabel m_SetWeaponPlus;            // 세팅된 아이템의 추가 강화치을 나타냄
    private UISprite m_ButtonSetOn;             // 세팅 버튼
    private UISprite m_SetWeaponInfoGrade;      // 세팅된 아이템의 정보 레벨
    private UISprite m_SetWeaponInfoIcon;       // 세팅된 아이템의 정보 아이콘
    private UILabel m_SetWeaponInfoPlus;        // 세팅된 아이템의 정보 강화치
    private UILabel m_SetWeaponInfoText;        // 세팅된 아이템의 정보 텍스트
    private UISprite[] m_UITap = new UISprite[6];
    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
    /// <summary>
    /// The weapon list index of the current selection, stored by SetFocus. OnClick_SetOn and
    /// OnClick_SetOff both index the weapon list with it.
    /// </summary>
    private int m_WeaponListIndex;

    /// <summary>
    /// pop_heros_weapon을 Open 시키기 위한 클래스
    /// </summary>
    public void Open(int nHero, int nSlot) {
        m_POP.Play();
        // Writes the Index and Focus of every weapon list entry whose Index is zero or more to the
        // debug output. The loop has no effect on the popup.
        for (int s = 0; s < DEF_Balancing_Hero.GetHeroWeaponList(false).Length; ++s) {
            if (DEF_Balancing_Hero.GetHeroWeaponList(false)[s].Index >= 0) {
                DEF.DEBUG("DEF_Balancing_Hero.GetHeroWeaponList()[i].Index : " + DEF_Balancing_Hero.GetHeroWeaponList(false)[s].Index);
                DEF.DEBUG("DEF_Balancing_Hero.GetHeroWeaponList()[i].Focus : " + DEF_Balancing_Hero.GetHeroWeaponList(false)[s].Focus);
            }
        }
        m_Hero = nHero;
        m_Slot = nSlot;
        // m_Hero and m_Slot must be stored before anything below runs, because getHeroWeapon in
        // Refresh and OnClick_FocusWeapon reads them.
        m_Weapon = DEF_Balancing_Hero.getHero(nHero, false).WeaponSort(nSlot);
        int nIndex = DEF_Balancing_Hero.getHeroWeapon(nHero, nSlot, false);
        // When the slot already holds a weapon, the list is hidden and the view starts on the
        // equipped item. m_Set takes that weapon's set, so a later Refresh keeps the same set.
        if (nIndex >= 0) {                                                      // 있으면
            m_UIScroll.gameObject.SetActive(false);
            m_FocusWeapon = DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex];
            m_Set = m_FocusWeapon.SET();
            OnClick_FocusWeapon();
        }
        else {                                                                  // 없으면
            m_UIScroll.gameObject.SetActive(true);
            // With an empty slot, the view starts on the first set's tab.
            OnClick_Tap1();
        }
    }

    /// <summary>
    /// pop_heros_weapon의 갱신을 위한 클래스
    /// </summary>
    public void Refresh(DEF_Balancing_Hero.WEAPON_SET nSet, int nWeaponListIndex, bool nScrollInit) {
        // The new set is stored before the icons refresh, so later SetFocus calls that pass m_Set
        // reuse it.
        m_Set = nSet;
        for (int i = 0; i < m_IconHeroWeapon.Length; ++i) {
            m_IconHeroWeapon[i].Refresh(nSet, m_Weapon);
        }
        // Scrolling back to the start and re-laying the grid happens only on request. Otherwise a
        // plain focus change would jump the list.
        if (nScrollInit) {
            m_UIScroll.ResetPosition();
            m_UIGrid.Reposition();
        }
        // A negative index means nothing is selected, so the sort sprite and the description label
        // are cleared.
        if (nWeaponListIndex >= 0) {
            m_FocusWeapon = DEF_Balancing_Hero.GetHeroWeaponList(false)[nWeaponListIndex];
            // Remove(0, Length) empties the shared builder, so the same StringBuilder is reused
            // for each label.
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append(DEF_Balancing_Hero.getName(m_FocusWeapon, 1));
            m_TempStr.Append("\n");
            m_TempStr.Append(DEF_Balancing_Hero.getText(m_FocusWeapon, 1));
            m_UIText.text = m_TempStr.ToString();
            m_UISort.spriteName = DEF_Balancing_Hero.getWeaponBaseSprite(m_FocusWeapon.SORT());
        }
        else {
            m_UISort.spriteName = "";
            m_UIText.text = "";
        }
        // The top half is built from the equipped weapon's state, not from the selection. It is
        // looked up again from the hero and slot, so it stays correct after equipping or
        // unequipping.
        int nIndex = DEF_Balancing_Hero.getHeroWeapon(m_Hero, m_Slot, false);
        if (nIndex >= 0) {                                                      // 있으면
            m_UIScroll.gameObject.SetActive(false);
            m_SetWeaponGrade.spriteName = DEF_Balancing_Hero.getHeroWeaponIconBackSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex]);
            m_SetWeaponIcon.spriteName = DEF_Balancing_Hero.getHeroWeaponIconSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex]);
            m_SetWeaponIcon.gameObject.SetActive(true);
            m_SetWeaponBase.gameObject.SetActive(false);
            m_TempStr.Remove(0, m_TempStr.Length);
            // For example, a weapon whose PLUS() returns 3 shows "+3". The info panel reuses the
            // same text.
            m_TempStr.Append("+");
            m_TempStr.Append(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex].PLUS().ToString());
            m_SetWeaponPlus.text = m_TempStr.ToString();
            m_SetWeaponInfoGrade.spriteName = DEF_Balancing_Hero.getHeroWeaponIconBackSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex]);
            m_SetWeaponInfoIcon.spriteName = DEF_Balancing_Hero.getHeroWeaponIconSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex]);
            m_SetWeaponInfoPlus.text = m_SetWeaponPlus.text;
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append(DEF_Balancing_Hero.getName(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex], 1));
            m_TempStr.Append("\n");
            m_TempStr.Append(DEF_Balancing_Hero.getText(DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex], 1));
            m_SetWeaponInfoText.text = m_TempStr.ToString();
            m_UISetText.text = RootGlobal.HEROS_WEAPON_SET_TEXT[(int)DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex].SET()];
        }
        else {                                                                  // 없으면
            m_UIScroll.gameObject.SetActive(true);
            m_SetWeaponFocus.gameObject.SetActive(false);
            // With an empty slot, the frame gets the fixed "main_10" sprite. The base sprite for
            // this slot's weapon kind replaces the icon, and the plus text is cleared.
            m_SetWeaponGrade.spriteName = "main_10";
            m_SetWeaponIcon.gameObject.SetActive(false);
            m_SetWeaponBase.gameObject.SetActive(true);
            m_SetWeaponBase.spriteName = DEF_Balancing_Hero.getWeaponBaseSprite(m_Weapon);
            m_SetWeaponPlus.text = "";
        }
    }

    /// <summary>
    /// pop_heros_weapon에 세팅할 아이템 선택 시 호출
    /// </summary>
    public void SetFocus(int nWeaponListIndex, int nIndex) {
        m_WeaponListIndex = nWeaponListIndex;
        // Refresh runs first, with the current set and without resetting the scroll. The icon
        // focus and button state below then override what it left.
        Refresh(m_Set, nWeaponListIndex, false);
        // Each icon gets nIndex. Callers pass -1 when no list icon should look selected.
        for (int i = 0; i < m_IconHeroWeapon.Length; ++i) {
            m_IconHeroWeapon[i].SetFocus(nIndex);
        }
        // The equipped-item highlight is hidden here. OnClick_FocusWeapon switches it back on
        // after this call when the slot is occupied.
        m_SetWeaponFocus.gameObject.SetActive(false);
        bool nSealAble = false;
        // The equip button is shown only if at least one icon GameObject is active. If none is
        // active, nothing can be picked, so the description is cleared as well.
        for (int i = 0; i < m_IconHeroWeapon.Length; ++i) {
            if (m_IconHeroWeapon[i].gameObject.activeSelf) {
                nSealAble = true;
            }
        }
        if (nSealAble) {
            m_ButtonSetOn.gameObject.SetActive(true);
        }
        else {
            m_ButtonSetOn.gameObject.SetActive(false);
            m_UISort.spriteName = "";
            m_UIText.text = "";
        }
    }

    /// <summary>
    /// Hero에 Item을 세팅할 시 호출
    /// </summary>
    public void OnClick_FocusWeapon() {
        // The popup returns to the equipped weapon, if there is one. It passes -1 so that no list
        // icon stays selected.
        int nIndex2 = DEF_Balancing_Hero.getHeroWeapon(m_Hero, m_Slot, false);
        if (nIndex2 >= 0) {                                                     // 있으면
            SetFocus(nIndex2, -1);
            // These two lines must run after SetFocus, because SetFocus hides the highlight and
            // may show the equip button.
            m_SetWeaponFocus.gameObject.SetActive(true);
            m_ButtonSetOn.gameObject.SetActive(false);
        }
        else {                                                                  // 없으면
            m_SetWeaponFocus.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hero 착용을 위함
    /// </summary>
    public void OnClick_SetOn() {
        // Equipping needs a non-empty selected entry, an empty slot, and a weapon whose SORT()
        // matches this slot's kind. If the slot is already occupied, nothing happens.
        if (!DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].IsEmpty()) {
            int nIndex = DEF_Balancing_Hero.getHeroWeapon(m_Hero, m_Slot, false);
            if (nIndex < 0) {
                if (DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].SORT() == m_Weapon) {
                    // After SetOn, the popup and the hero detail view are both refreshed. The
                    // popup then closes, and OnClick_Close refreshes the detail view once more.
                    DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].SetOn(m_Hero, m_Slot);
                    Refresh(m_Set, m_WeaponListIndex, false);
                    OnClick_FocusWeapon();
                    m_POPDetail.RefreshHerosWeapon();
                    m_POPDetail.OnClick_OpenInfoText();
                    OnClick_Close();
                }
                else {
                    // A weapon of the wrong kind only raises an alert and changes nothing.
                    AlertNeedEqualSort();
                }
            }
            else {

            }
        }
    }

    /// <summary>
    /// Hero 착용 해제를 위함
    /// </summary>
    public void OnClick_SetOff() {
        // m_WeaponListIndex points at the equipped weapon here, because OnClick_FocusWeapon ran
        // SetFocus with the equipped index.
        if (!DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].IsEmpty()) {
            int nIndex = DEF_Balancing_Hero.getHeroWeapon(m_Hero, m_Slot, false);
            if (nIndex >= 0) {
                DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].Remove();
                OnClick_FocusWeapon();
                m_POPDetail.RefreshHerosWeapon();
                // After removal the slot is empty. TapInit reopens the list on the current set and
                // selects its first owned weapon of this kind, if any.
                TapInit();
            }
        }
    }

    public void OnClick_Tap1() {
        m_Set = DEF_Balancing_Hero.WEAPON_SET.SET1;
        TapInit();
    }

    public void OnClick_Tap2() {
        m_Set = DEF_Balancing_Hero.WEAPON_SET.SET2;
        TapInit();
    }

    public void OnClick_Tap3() {
        m_Set = DEF_Balancing_Hero.WEAPON_SET.SET3;
        TapInit();
    }

    /// <summary>
    /// The label is updated before the lookup and the tab colours after it. So the tab highlight
    /// follows m_Set as it stands after any reassignment from the found weapon.
    /// </summary>
    private void TapInit() {
        m_UISetText.text = RootGlobal.HEROS_WEAPON_SET_TEXT[(int)m_Set];
        int nIndex = DEF_Balancing_Hero.getHeroWeaponFirstHave(m_Set, m_Weapon);
        if (nIndex >= 0) {
            m_FocusWeapon = DEF_Balancing_Hero.GetHeroWeaponList(false)[nIndex];
            m_Set = m_FocusWeapon.SET();
            // The first found weapon is selected, and icon 0 gets the focus.
            SetFocus(nIndex, 0);
        }
        else {
            SetFocus(-1, -1);
        }
        // The tab whose position equals the set's integer value is drawn white. The other five are
        // dimmed to grey (80, 80, 80).
        for (int i = 0; i < m_UITap.Length; ++i) {
            if (i == (int)m_Set) {
                m_UITap[i].color = DEF.COLOR(255, 255, 255);
            }
            else {
                m_UITap[i].color = DEF.COLOR(80, 80, 80);
            }
        }
    }

    /// <summary>
    /// pop_heros_weapon를 Close 시키는 클래스
    /// </summary>
    public void OnClick_Close() {
        gameObject.SetActive(false);
        // The popup is hidden first, and then the hero detail popup is refreshed so it reflects
        // any change made here.
        m_POPDetail.Refresh();
    }

    /// <summary>
    /// pop_alert를 Open 시키는 클래스
    /// </summary>
    public void AlertNeedEqualSort() {
        m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_EQUAL_SORT));
    }

    /// <summary>
    /// pop_heros_weapon의 초기화 UI 셋팅
    /// </summary>
    public void Init(pop_hero_detail nPOPDetail) {
        m_POPDetail = nPOPDetail;
        m_POP = this.transform.GetComponent<pop_motion>();

        m_UIScroll = this.transform.Find("pop").Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        // The template icon in the grid is cloned, not used directly. It is hidden after the loop,
        // so only the clones appear.
        icon_hero_weapon BASE = m_UIGrid.transform.Find("icon_hero_weapon").GetComponent<icon_hero_weapon>();
        for (int i = 0; i < m_IconHeroWeapon.Length; ++i) {
            m_IconHeroWeapon[i] = UnityEngine.Object.Instantiate(BASE, BASE.transform.position, Quaternion.identity) as icon_hero_weapon;
            // Setting transform.parent keeps the world transform, which can change the local
            // scale. The scale is then reset to 1 so that every clone matches the grid.
            m_IconHeroWeapon[i].transform.parent = BASE.transform.parent;
            m_IconHeroWeapon[i].transform.localScale = new Vector3(1, 1, 1);
            // Clones start inactive and get their own position i. SetFocus tests whether each one
            // is active.
            m_IconHeroWeapon[i].gameObject.SetActive(false);
            m_IconHeroWeapon[i].Init(this, i);
        }
        BASE.gameObject.SetActive(false);
        m_UISort = this.transform.Find("pop").transform.Find("sort").GetComponent<UISprite>();
        m_UIText = this.transform.Find("pop").transform.Find("name").GetComponent<UILabel>();
        m_UISetText = this.transform.Find("pop").transform.Find("set").GetComponent<UILabel>();
        m_UITap[0] = this.transform.Find("pop").transform.Find("tap_1").GetComponent<UISprite>();
        // Each tab is found under the previous tab, not under "pop". Moving a tab in the hierarchy
        // would break the chain.
        m_UITap[1] = m_UITap[0].transform.Find("tap_2").GetComponent<UISprite>();
        m_UITap[2] = m_UITap[1].transform.Find("tap_3").GetComponent<UISprite>();
        m_UITap[3] = m_UITap[2].transform.Find("tap_4").GetComponent<UISprite>();
        m_UITap[4] = m_UITap[3].transform.Find("tap_5").GetComponent<UISprite>();
        m_UITap[5] = m_UITap[4].transform.Find("tap_6").GetComponent<UISprite>();
        m_SetWeaponGrade = this.transform.Find("pop").Find("focus").GetComponent<UISprite>();
        m_SetWeaponFocus = m_SetWeaponGrade.transform.Find("focus").GetComponent<UISprite>();
        m_SetWeaponIcon = m_SetWeaponGrade.transform.Find("icon").GetComponent<UISprite>();
        m_SetWeaponBase = m_SetWeaponGrade.transform.Find("base").GetComponent<UISprite>();
        m_SetWeaponPlus = m_SetWeaponGrade.transform.Find("plus").GetComponent<UILabel>();
        m_ButtonSetOn = this.transform.Find("pop").Find("button_seton").GetComponent<UISprite>();
        // The info widgets are children of the highlight sprite. Hiding m_SetWeaponFocus therefore
        // hides the equipped item's info panel as well.
        m_SetWeaponInfoGrade = m_SetWeaponFocus.transform.Find("info").Find("grade").GetComponent<UISprite>();
        m_SetWeaponInfoIcon = m_SetWeaponFocus.transform.Find("info").Find("icon").GetComponent<UISprite>();
        m_SetWeaponInfoPlus = m_SetWeaponFocus.transform.Find("info").Find("plus").GetComponent<UILabel>();
        m_SetWeaponInfoText = m_SetWeaponFocus.transform.Find("info").Find("name").GetComponent<UILabel>();
    }
}
