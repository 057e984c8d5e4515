/*
 * Shows a scrolling list of 21 rows cloned from a template in Awake. Open refreshes every row and
 * then shifts the scroll view according to the current set level, so that level's row sits near
 * the view's start.
 */
using UnityEngine;

public class pop_armor_list : MonoBehaviour {

	private pop_motion			m_UIPOP;
	private UIScrollView		m_UIScroll;
	private UIGrid				m_UIGrid;

	/// <summary>
	/// Reused as the scroll offset on each Open.
	/// </summary>
	Vector3						m_TempVec	= new Vector3();
	scroll_item_armor_list[]	m_Item		= new scroll_item_armor_list[21];

	public void Open() {
		gameObject.SetActive(true);
		m_UIPOP.Play();
		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh();
		}
		int		tFocusLevel = DEF_Balancing_Weapon.getSetLevel();
		// Levels 3 and up shift left by 260 per level above 2, capped at -4265; for level 10 the
		// shift is (10-2)*-260 = -2080, and for level 20 the shift of -4680 is clamped to -4265.
		if (tFocusLevel>=3) {
			float	tRePos = (tFocusLevel-2)*-260;
			tRePos = (tRePos<-4265)?-4265 : tRePos;
			m_TempVec.Set(tRePos,0,0);
		}
		m_UIScroll.MoveRelative(m_TempVec);
	}

	public void OnClick_Close() {
		m_UIPOP.OnClick_Close();
	}

	void Awake() {
		m_UIPOP		= transform.GetComponent<pop_motion>();
		m_UIScroll	= transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid	= m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
		scroll_item_armor_list	tItem = m_UIGrid.transform.Find("scroll_item_armor_list").GetComponent<scroll_item_armor_list>();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i] = Instantiate(tItem, tItem.transform.position, Quaternion.identity)as scroll_item_armor_list;
			m_Item[i].transform.parent = tItem.transform.parent;
			m_Item[i].transform.localScale = new Vector3(1,1,1);
			m_Item[i].gameObject.SetActive(true);
			m_Item[i].Init(i);
		}
		tItem.gameObject.SetActive(false);
	}

}
