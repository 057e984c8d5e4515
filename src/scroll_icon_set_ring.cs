/*
 * Shows one equipped-ring slot on page_main. Indices at or above DEF.Slot show the lock, and the
 * icon and back sprite come from DEF_Balancing_Ring.GetFocusRing for the slot. A tap asks the page
 * to open ring upgrade for this slot index.
 */
using UnityEngine;

public class scroll_icon_set_ring : MonoBehaviour
{
	private int m_Index;

	private page_main m_PageMain;

	private UISprite m_UIIcon;

	private UISprite m_UIIconBack;

	private UISprite m_UIFocus;

	private UISprite m_UILock;

	public scroll_icon_set_ring()
	{
	}

	public void Refresh()
	{
		if (this.m_Index >= DEF.Slot)
		{
			this.m_UIIcon.gameObject.SetActive(false);
			this.m_UILock.gameObject.SetActive(true);
		}
		else
		{
			this.m_UILock.gameObject.SetActive(false);
		}
		// This lookup runs for every slot, locked ones included. A negative result means no ring:
		// the icon is hidden and the back resets to grade_1.
		int focusRing = DEF_Balancing_Ring.GetFocusRing(this.m_Index);
		if (focusRing < 0)
		{
			this.m_UIIcon.gameObject.SetActive(false);
			this.m_UIIconBack.spriteName = "grade_1";
		}
		else
		{
			this.m_UIIcon.gameObject.SetActive(true);
			this.m_UIIcon.spriteName = DEF_Balancing_Ring.getIconSprite(focusRing);
			this.m_UIIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(focusRing);
		}
	}

	public void OnClick()
	{
		this.m_PageMain.OnClick_OpenRingUpgrade(this.m_Index);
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

	public void Init(page_main nPageMain, int nIndex)
	{
		this.m_PageMain = nPageMain;
		this.m_Index = nIndex;
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		// The back sprite is the slot's own root UISprite, not a child.
		this.m_UIIconBack = base.transform.GetComponent<UISprite>();
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.m_UILock = base.transform.Find("lock").GetComponent<UISprite>();
		this.Refresh();
	}
}
