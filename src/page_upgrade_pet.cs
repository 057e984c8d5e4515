/*
 * Runs a pet upgrade page. Init caches the popup, the buy popup and the scroll widgets, then
 * clones one template row into five grid rows. OnClick_Open shows the page, resets the scroll and
 * refreshes every row, and RefreshFocusPet updates the main page's pet icon and then each row's
 * focus.
 */
using UnityEngine;

public class page_upgrade_pet : MonoBehaviour {

	private pop_motion m_UIPOP;
	private page_main m_PageMain;
	private pop_pet_buy		m_POPBuy;

	private UIScrollView	m_UIScroll;
	private UIGrid			m_UIGrid;

	/// <summary>
	/// The fixed length of five sets how many rows Init clones and how many rows every loop
	/// touches.
	/// </summary>
	scroll_item_pet[]		m_Item = new scroll_item_pet[5];

	public void OnClick_Open() {
		gameObject.SetActive(true);
		m_UIPOP.Play();
		Refresh();
	}

	public void Refresh() {
		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Refresh();
		}
	}

	public void RefreshFocusPet() {
		m_PageMain.RefreshPetIcon();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i].Focus();
		}
	}

	public void OnClick_Close() {
		gameObject.SetActive(false);
	}

	public void OpenBuy() {
		m_POPBuy.Open();
	}

	/// <summary>
	/// Must run before OnClick_Open or Refresh, because those use the fields set here.
	/// </summary>
	public void Init (page_main nPageMain) {
		m_PageMain			= nPageMain;
		
		m_UIPOP				= transform.Find("pop").GetComponent<pop_motion>();
		m_POPBuy			= transform.Find("pop_pet_buy").GetComponent<pop_pet_buy>();
		// Passes this page to the buy popup so it can call back into it.
		m_POPBuy.Init(this);
		// Scroll
		m_UIScroll			= m_UIPOP.transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid			= m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();

		scroll_item_pet	tItem = m_UIGrid.transform.Find("scroll_item_pet").GetComponent<scroll_item_pet>();
		for (int i=0;i<m_Item.Length;i++) {
			m_Item[i] = Instantiate(tItem, tItem.transform.position, Quaternion.identity)as scroll_item_pet;
			m_Item[i].transform.parent = tItem.transform.parent;
			m_Item[i].transform.localScale = new Vector3(1,1,1);
			m_Item[i].gameObject.SetActive(true);
			m_Item[i].Init(this,i);
		}
		// The template is hidden after cloning so that only the five clones appear in the grid.
		tItem.gameObject.SetActive(false);
	}

}
