/*
 * Runs the upgrade page for one weapon kind, where 100 grid rows mirror the entries of
 * DEF_Balancing_Weapon.GetListWeapon. OnClick_Open fills the rows and focuses row 0. SetFocus then
 * picks the focused level and shows the sell, upgrade or select texts. OnClick_Upgrade charges
 * gold and starts StartUpgrade, which removes two copies of the focused level, adds one of the
 * next level and refocuses through RefreshRefocus. The static gIngUpgrade flag keeps opening,
 * closing and a second upgrade out while that coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class page_upgrade_weapon : MonoBehaviour {

	/// <summary>
	/// Set true in OnClick_Upgrade and cleared near the end of StartUpgrade; while it is true,
	/// open, close and upgrade clicks return at once.
	/// </summary>
	public static bool			gIngUpgrade		= false;

	private int					m_Focus			= 0;
	private int					m_FocusLevel	= 0;
	private int					m_FocusNext		= 0;
	private DEF_Balancing_Weapon.WEAPON	m_Weapon		= 0;

	/// <summary>
	/// A per-level count of rows, indexed by the level itself, so every row level must be below
	/// 200.
	/// </summary>
	private int[]				m_CheckLevel	= new int[200];

	/// <summary>
	/// Every loop indexes GetListWeapon with the same index as this array, so that list must hold
	/// at least 100 entries.
	/// </summary>
	scroll_item_weapon[]		m_Item			= new scroll_item_weapon[100];


	private page_main			m_PageMain;
	private pop_motion			m_UIPOP;
	private pop_new_weapon		m_POPNewWeapon;
	private pop_sell_weapon		m_POPSellWeapon;

	private icon_weapon			m_IconFocus;
	private UILabel				m_IconFocusText;

	private UISprite			m_UITextUpgradeWeapon;
	private UILabel				m_UITextUpgradeGold;
	private UISprite			m_UITextUpgradeSlot;
	private UISprite			m_UITextSelectWeapon;

	private UISprite			m_UIButtonSell;

	private UIScrollView		m_UIScroll;
	private UIGrid				m_UIGrid;

	public pop_alert			m_UIPOPAlert;

	public void OnClick_Open(DEF_Balancing_Weapon.WEAPON nWeapon) {
		if (gIngUpgrade) return;
		m_Weapon			= nWeapon;
		gameObject.SetActive(true);
		m_UIPOP.Play();
		m_UIGrid.Reposition();
		m_UIScroll.ResetPosition();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh(nWeapon,DEF_Balancing_Weapon.GetListWeapon(nWeapon)[i]);
		}
		SetFocus(0);
	}

	public void OnClick_Close() {
		if (gIngUpgrade) return;
		gameObject.SetActive(false);
		// The data is saved before the main page rebuilds from it.
		DEF.SAVE();
		DEF.SAVE_NOW();
		m_PageMain.RefreshFull();
	}

	/// <summary>
	/// Both indices start at -1, so if the row's level is negative nothing is focused and
	/// OnClick_Upgrade rejects the click.
	/// </summary>
	public void SetFocus(int nFocus) {
		m_UIButtonSell.gameObject.SetActive(false);
		m_Focus		= -1;
		m_FocusNext	= -1;
		m_FocusLevel= m_Item[nFocus].GetLevel();
		if (m_FocusLevel>=0) {
			m_IconFocus.Refresh(m_Weapon,m_FocusLevel);
			// Refresh
			for (int i=0;i<m_Item.Length;i++) {
				m_Item[i].OffFocus();
			}
			// Set Focus
			for (int i=0;i<m_Item.Length;i++) {
				if (DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[i]==m_FocusLevel) {
					m_Focus			= i;
					break;
				}
			}
			m_Item[m_Focus].SetFocus(m_Focus);
			//////////////////////////////////////////////////////////////////////
			// 버튼 칼라
			m_UITextSelectWeapon.gameObject.SetActive(false);
			m_UITextUpgradeWeapon.gameObject.SetActive(false);
			// The bounds check keeps the last row from reading index 100; only if the next row
			// accepts the level does m_FocusNext become valid for upgrading.
			int	tNext = m_Focus+1;
			if (tNext < m_Item.Length && m_Item[tNext].SetFocusWith(m_FocusLevel)) {
				m_FocusNext	= tNext;
				// 눈금표시
				m_UITextUpgradeWeapon.gameObject.SetActive(true);
				m_UITextUpgradeGold.text	= DEF_Balancing_Weapon.getUpgradeGold(m_FocusLevel).ToString();
			}
			// 포커스 택스트
			m_IconFocusText.text		= DEF_Balancing_Weapon.getWeaponText(m_Weapon,m_FocusLevel);
			if (m_FocusLevel<DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[0]) {
				// 기본무기보다 약하다면 판매 가능한 상태.
				m_UIButtonSell.gameObject.SetActive(true);
			}
			// This runs after the upgrade text has been decided, so the select hint appears only
			// when no upgrade is offered.
			if (!m_UITextUpgradeWeapon.gameObject.activeSelf) {
				// 업글이 없다면 무기를 선택해주세요 표시.
				m_UITextSelectWeapon.gameObject.SetActive(true);
			}
		}
	}

	public void OnClick_Sell() {
		// 판매 팝업. 내용컷.
		m_POPSellWeapon.Open(m_Weapon,m_FocusLevel);
	}

	/// <summary>
	/// Removes one copy of the focused level, rebuilds every row from the changed list, and then
	/// refocuses onto a duplicate if one exists.
	/// </summary>
	public void SellWeapon() {
		// 뽑기 해제
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].OffFocus();
		}
		DEF_Balancing_Weapon.ListWeaponRemove(m_Weapon,m_FocusLevel);
		// 목록갱신
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh(m_Weapon,DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[i]);
		}
		m_PageMain.RefreshWeapon();
		RefreshRefocus();
	}

	public void OnClick_Upgrade() {
		if (m_FocusNext>=0 && !gIngUpgrade) {
			// 무기레벨확인
			if (m_FocusLevel>=20) {
				// 특수무기 업그레이드 불가 직업 진화해주십시오.
				m_UIPOPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_WEAPON));
				return;
			}
			// 골드확인
			long	tGold	= DEF_Balancing_Weapon.getUpgradeGold(m_FocusLevel);
			if (DEF.GOLD>=tGold) {
				// The cost is passed negated and saved before the coroutine starts, so the charge
				// is stored even if the page closes mid-animation.
				DEF.UseGold(-tGold);
				DEF.SAVE();
				// The flag is set before StartCoroutine, so the coroutine's delays cannot be
				// overlapped by a second click.
				gIngUpgrade			= true;
				StartCoroutine(StartUpgrade());
				// 무기 업그레이드 미션
				if (m_Weapon==DEF_Balancing_Weapon.WEAPON.BOW) DEF.MISSION_DO(5);
				else if (m_Weapon==DEF_Balancing_Weapon.WEAPON.SWORD) DEF.MISSION_DO(10);
				else if (m_Weapon==DEF_Balancing_Weapon.WEAPON.ARMOR) DEF.MISSION_DO(7);
				else if (m_Weapon==DEF_Balancing_Weapon.WEAPON.HELMET) DEF.MISSION_DO(6);
				else if (m_Weapon==DEF_Balancing_Weapon.WEAPON.WING) DEF.MISSION_DO(8);
				else if (m_Weapon==DEF_Balancing_Weapon.WEAPON.SHOES) DEF.MISSION_DO(9);
			} else {
				DEF.DEBUG("Less Gold");
				m_UIPOPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_GOLD));
				return;
			}
		} else {
			DEF.DEBUG("Have No Equal Weapon");
			return;
		}
	}

	/// <summary>
	/// Entry 0 is recorded first so the end of the routine can tell whether the head of the list
	/// rose and a new-weapon popup is due.
	/// </summary>
	IEnumerator StartUpgrade() {
		// 다음레벨 무기류에만 효과
		int		tWeaponLevel = DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[0];
		m_Item[m_Focus].StartOffEffect();
		m_Item[m_FocusNext].StartOffEffect();
		yield return new WaitForSeconds(0.1f);
		// 뽑기 해제
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].OffFocus();
		}
		DEF_Balancing_Weapon.ListWeaponRemove(m_Weapon,m_FocusLevel);
		// Called twice, once for the focused copy and once for the next row's copy that are merged
		// together.
		DEF_Balancing_Weapon.ListWeaponRemove(m_Weapon,m_FocusLevel);
		// 목록갱신
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh(m_Weapon,DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[i]);
		}
		yield return new WaitForSeconds(0.05f);
		// 다음무기 가져옴
		DEF_Balancing_Weapon.ListWeaponAdd(m_Weapon,m_FocusLevel+1);
		m_PageMain.RefreshWeapon();
		// 포커스 리프레쉬
		int		tReFocus = -1;
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh(m_Weapon,DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[i]);
			// Only the first row showing the new level gets the appear effect.
			if (tReFocus<0 && DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[i]==m_FocusLevel+1) {
				tReFocus = i;
				m_Item[i].StartOnEffect();
			}
		}
		m_UIGrid.Reposition();
		// 버튼 칼라
		m_UITextUpgradeWeapon.gameObject.SetActive(false);
		m_UITextUpgradeSlot.gameObject.SetActive(false);
		m_UITextSelectWeapon.gameObject.SetActive(true);
		// The flag is cleared before RefreshRefocus so the page is usable again once the focus is
		// recomputed.
		gIngUpgrade			= false;
		RefreshRefocus();
		// 무기강화 공유에 대한 말풍신 호출
		if (tWeaponLevel<DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[0]) {
			OpenNewWeapon(m_Weapon,DEF_Balancing_Weapon.GetListWeapon(m_Weapon)[0]);
		}
		yield return null;
	}

	/// <summary>
	/// Counts rows per level, picks the lowest level held by at least two rows, and otherwise keeps
	/// m_FocusLevel. It then focuses the first row with that level, or row 0 if none has it; for
	/// levels [7,5,5,2], level 5 wins and row 1 is focused.
	/// </summary>
	public void RefreshRefocus() {
		int	tFocus = 0;
		// 중복무기 리스트 확인
		for (int i=0;i<m_CheckLevel.Length;i++) {
			m_CheckLevel[i] = 0;
		}
		for (int i=0;i<m_Item.Length;i++) {
			if (m_Item[i].GetLevel()>=0) {
				m_CheckLevel[m_Item[i].GetLevel()]++;
			}
		}
		// 중복리스트 중 가장 낮은 걸로
		int		tReFocusLevel = m_FocusLevel;
		for (int i=0;i<m_CheckLevel.Length;i++) {
			if (m_CheckLevel[i]>=2) {
				tReFocusLevel = i;
				break;
			}
		}
		for (int i=0;i<m_Item.Length;i++) {
			if (m_Item[i].GetLevel()==tReFocusLevel) {
				tFocus      = i;
				break;
			}
		}
		SetFocus(tFocus);
	}

	public void OpenNewWeapon(DEF_Balancing_Weapon.WEAPON nSort, int nLevel) {
		m_POPNewWeapon.Open(nSort,nLevel);
	}

	/// <summary>
	/// Must run before OnClick_Open; the rows are cloned from the hidden template item under the
	/// grid.
	/// </summary>
	public void Init (page_main nPageMain) {
		m_PageMain			= nPageMain;

		m_UIPOP				= transform.Find("pop").GetComponent<pop_motion>();

		m_POPNewWeapon		= m_UIPOP.transform.Find("pop_new_weapon").GetComponent<pop_new_weapon>();
		m_POPNewWeapon.Init();
		m_POPSellWeapon		= m_UIPOP.transform.Find("pop_sell_weapon").GetComponent<pop_sell_weapon>();
		m_POPSellWeapon.Init(this);

		m_IconFocus			= m_UIPOP.transform.Find("focus_icon").Find("icon").GetComponent<icon_weapon>();
		m_IconFocus.Init();
		m_IconFocusText		= m_UIPOP.transform.Find("focus_icon").Find("text").GetComponent<UILabel>();

		m_UITextUpgradeWeapon		= m_UIPOP.transform.Find("text_upgrade_weapon").GetComponent<UISprite>();
		m_UITextUpgradeGold			= m_UITextUpgradeWeapon.transform.Find("button").Find("coin").GetComponent<UILabel>();
		m_UITextUpgradeSlot			= m_UIPOP.transform.Find("text_upgrade_slot").GetComponent<UISprite>();
		m_UITextSelectWeapon		= m_UIPOP.transform.Find("text_select_weapon").GetComponent<UISprite>();

		// Scroll
		m_UIScroll			= m_UIPOP.transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid			= m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();

		scroll_item_weapon	tItem = m_UIGrid.transform.Find("item").GetComponent<scroll_item_weapon>();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i] = Instantiate(tItem, tItem.transform.position, Quaternion.identity)as scroll_item_weapon;
			m_Item[i].transform.parent = tItem.transform.parent;
			m_Item[i].transform.localScale = new Vector3(1,1,1);
			m_Item[i].gameObject.SetActive(true);
			m_Item[i].Init(this,i);
		}
		tItem.gameObject.SetActive(false);

		m_UIButtonSell				= transform.Find("pop").Find("button_sell").GetComponent<UISprite>();

	}

}
