/*
 * Renders one entry of the owned-ring grid on page_upgrade_ring and reports taps back to it.
 * Refresh reads the ring value at m_Index from DEF_Balancing_Ring.GetListRing(). It renames the
 * GameObject, sets icon and back sprites and toggles the equip marker. Init caches the child
 * sprites and calls Refresh at once.
 */
using System.Text;
using UnityEngine;

public class scroll_icon_hava_ring : MonoBehaviour
{
	private int m_Index;

	private page_upgrade_ring m_PageMain;

	private UISprite m_UIIcon;

	private UISprite m_UIIconBack;

	private UISprite m_UIFocus;

	private UISprite m_UIEquip;

	private StringBuilder m_TempStr = new StringBuilder();

	public scroll_icon_hava_ring()
	{
	}

	public void Refresh()
	{
		int ring = DEF_Balancing_Ring.GetListRing()[this.m_Index];
		if (ring >= 0)
		{
			// The name key combines grade and sort; for example grade 2, sort 4 gives 3*10000+4+1
			// = 30005, so the object becomes "a30005", while empty entries get "z10000000".
			int tNameKey = (DEF_Balancing_Ring.getGrade(ring) + 1) * 10000 + DEF_Balancing_Ring.getSort(ring) + 1;
			// The builder is cleared and reused for each refresh rather than allocating a new one.
			this.m_TempStr.Remove(0, this.m_TempStr.Length);
			this.m_TempStr.Append("a");
			this.m_TempStr.Append(tNameKey.ToString());
			this.gameObject.name = this.m_TempStr.ToString();
			this.m_UIIcon.gameObject.SetActive(true);
			this.m_UIIcon.spriteName = DEF_Balancing_Ring.getIconSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIFocus.gameObject.SetActive(false);
			// Ring values at or above DEF_Balancing_Ring.FocusValue show the equip marker.
			if (ring >= DEF_Balancing_Ring.FocusValue)
			{
				this.m_UIEquip.gameObject.SetActive(true);
			}
			else
			{
				this.m_UIEquip.gameObject.SetActive(false);
			}
		}
		else
		{
			this.m_UIIcon.gameObject.SetActive(false);
			this.m_UIFocus.gameObject.SetActive(false);
			this.m_UIEquip.gameObject.SetActive(false);
			this.gameObject.name = "z10000000";
		}
	}

	public void OnClick()
	{
		this.m_PageMain.RefreshFocus(this.m_Index);
	}

	public void SetFocus(int nFocus)
	{
		if (this.m_Index == nFocus)
		{
			this.m_UIFocus.gameObject.SetActive(true);
		}
		else
		{
			this.m_UIFocus.gameObject.SetActive(false);
		}
	}

	public void Init(page_upgrade_ring nPageMain, int nIndex)
	{
		this.m_PageMain = nPageMain;
		this.m_Index = nIndex;
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UIIconBack = this.m_UIIcon.transform.Find("back").GetComponent<UISprite>();
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.m_UIEquip = base.transform.Find("equip").GetComponent<UISprite>();
		this.Refresh();
	}
}
