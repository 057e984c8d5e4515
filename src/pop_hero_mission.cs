/*
 * Builds six mission rows from a template in Init, indexes them 0 to 5 and hides the template. On
 * Open it refreshes every row and then resets the scroll position and the grid layout. Init must
 * run before Open.
 */
using UnityEngine;

public class pop_hero_mission : MonoBehaviour {

	UIScrollView m_UIScroll;
	UIGrid m_UIGrid;
	
	scroll_item_hero_mission[] m_UIItem = new scroll_item_hero_mission[6];

	public void Open()
	{
		gameObject.SetActive(true);

		for(int i=0;i<m_UIItem.Length;i++)
		{
			m_UIItem[i].Refresh();
		}
		
		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();
	}
	
	public void Init()
	{
		m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
		
		scroll_item_hero_mission aUI = m_UIGrid.transform.Find("scroll_item_hero_mission").GetComponent<scroll_item_hero_mission>();
		
		
		for (int i = 0; i < m_UIItem.Length; i++)
		{
			// Each clone is reparented under the template's parent, and its scale is reset to 1
			// because setting the parent keeps the world scale.
			m_UIItem[i] = Instantiate(aUI, aUI.transform.position, Quaternion.identity) as scroll_item_hero_mission;
			m_UIItem[i].transform.parent = aUI.transform.parent;
			
			m_UIItem[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_UIItem[i].gameObject.SetActive(true);
			
			m_UIItem[i].Init(i);
		}
		
		aUI.gameObject.SetActive(false);
	}

}
