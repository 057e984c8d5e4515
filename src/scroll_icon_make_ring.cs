/*
 * Renders one owned ring in the ring-making picker and toggles it in and out of page_make_ring's
 * selection. Refresh reads the ring value at m_Index from DEF_Balancing_Ring.GetListRing(). It
 * builds the same "a" plus grade/sort name key as the other ring grids and hides the whole entry
 * for values of 10000 or more. The focus sprite doubles as the selected flag that OnClick toggles
 * and IsSelected reads.
 */
using System.Text;
using UnityEngine;

public class scroll_icon_make_ring : MonoBehaviour
{
	private int m_Index;

	private page_make_ring m_PageMakeRing;

	private UISprite m_UIIcon;

	private UISprite m_UIIconBack;

	private UISprite m_UIFocus;

	private StringBuilder m_TempStr = new StringBuilder();

	public scroll_icon_make_ring()
	{
	}

	public void Refresh()
	{
		int ring = DEF_Balancing_Ring.GetListRing()[this.m_Index];
		if (ring >= 0)
		{
			int tNameKey = (DEF_Balancing_Ring.getGrade(ring) + 1) * 10000 + DEF_Balancing_Ring.getSort(ring) + 1;
			this.m_TempStr.Remove(0, this.m_TempStr.Length);
			this.m_TempStr.Append("a");
			this.m_TempStr.Append(tNameKey.ToString());
			this.gameObject.name = this.m_TempStr.ToString();
			this.m_UIIcon.gameObject.SetActive(true);
			this.m_UIIcon.spriteName = DEF_Balancing_Ring.getIconSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIFocus.gameObject.SetActive(false);
			// Values of 10000 and up deactivate the entire GameObject, so the entry cannot be
			// tapped and IsSelected reports false for it.
			if (ring >= 10000)
			{
				base.gameObject.SetActive(false);
			}
			else
			{
				base.gameObject.SetActive(true);
			}
		}
		else
		{
			this.m_UIIcon.gameObject.SetActive(false);
			this.m_UIFocus.gameObject.SetActive(false);
			this.gameObject.name = "z10000000";
		}
	}

	public void OnClick()
	{
		// Entries with a negative ring value have the icon hidden, so taps on them do nothing.
		if (this.m_UIIcon.gameObject.activeSelf)
		{
			int ring = DEF_Balancing_Ring.GetListRing()[this.m_Index];
			if (!this.m_UIFocus.gameObject.activeSelf)
			{
				// Adding a ring is refused while page_make_ring.IsFull() is true; removing one has
				// no such check.
				if (this.m_PageMakeRing.IsFull())
				{
					return;
				}
				this.m_UIFocus.gameObject.SetActive(true);
				this.m_PageMakeRing.Select(ring);
			}
			else
			{
				this.m_UIFocus.gameObject.SetActive(false);
				this.m_PageMakeRing.UnSelect(ring);
			}
		}
	}

	public bool IsSelected()
	{
		// An inactive entry counts as unselected even if its focus sprite is still on.
		return base.gameObject.activeSelf && this.m_UIFocus.gameObject.activeSelf;
	}

	public void OffSelect()
	{
		this.m_UIFocus.gameObject.SetActive(false);
	}

	public int getRingIndex()
	{
		return DEF_Balancing_Ring.GetListRing()[this.m_Index];
	}

	public void Init(page_make_ring nPageMakeRing, int nIndex)
	{
		this.m_PageMakeRing = nPageMakeRing;
		this.m_Index = nIndex;
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UIIconBack = this.m_UIIcon.transform.Find("back").GetComponent<UISprite>();
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.Refresh();
	}
}
