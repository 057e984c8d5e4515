/*
 * Renders one owned ring in the ring-selling grid and toggles it in page_sell_ring's selection.
 * Refresh matches the ring-making picker, including hiding entries with ring values of 10000 or
 * more. OnClick here makes no capacity check before calling Select.
 */
using System.Text;
using UnityEngine;

public class scroll_icon_sell_ring : MonoBehaviour
{
	private int m_Index;

	private page_sell_ring m_PageSellRing;

	private UISprite m_UIIcon;

	private UISprite m_UIIconBack;

	private UISprite m_UIFocus;

	private StringBuilder m_TempStr = new StringBuilder();

	public scroll_icon_sell_ring()
	{
	}

	public void Refresh()
	{
		int ring = DEF_Balancing_Ring.GetListRing()[this.m_Index];
		if (ring >= 0)
		{
			// Example: grade 0, sort 9 gives 1*10000+9+1 = 10010, naming the object "a10010".
			int tNameKey = (DEF_Balancing_Ring.getGrade(ring) + 1) * 10000 + DEF_Balancing_Ring.getSort(ring) + 1;
			this.m_TempStr.Remove(0, this.m_TempStr.Length);
			this.m_TempStr.Append("a");
			this.m_TempStr.Append(tNameKey.ToString());
			this.gameObject.name = this.m_TempStr.ToString();
			this.m_UIIcon.gameObject.SetActive(true);
			this.m_UIIcon.spriteName = DEF_Balancing_Ring.getIconSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(DEF_Balancing_Ring.GetListRing()[this.m_Index]);
			this.m_UIFocus.gameObject.SetActive(false);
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
		if (this.m_UIIcon.gameObject.activeSelf)
		{
			int ring = DEF_Balancing_Ring.GetListRing()[this.m_Index];
			// The focus sprite is the selection flag. The first tap turns it on and calls Select;
			// the next turns it off and calls UnSelect with the same ring value.
			if (!this.m_UIFocus.gameObject.activeSelf)
			{
				this.m_UIFocus.gameObject.SetActive(true);
				this.m_PageSellRing.Select(ring);
			}
			else
			{
				this.m_UIFocus.gameObject.SetActive(false);
				this.m_PageSellRing.UnSelect(ring);
			}
		}
	}

	public bool IsSelected()
	{
		return base.gameObject.activeSelf && this.m_UIFocus.gameObject.activeSelf;
	}

	/// <summary>
	/// Only the sprite is cleared; page_sell_ring is not told through UnSelect.
	/// </summary>
	public void OffSelect()
	{
		this.m_UIFocus.gameObject.SetActive(false);
	}

	public void Init(page_sell_ring nPageSellRing, int nIndex)
	{
		this.m_PageSellRing = nPageSellRing;
		this.m_Index = nIndex;
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UIIconBack = this.m_UIIcon.transform.Find("back").GetComponent<UISprite>();
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.Refresh();
	}
}
