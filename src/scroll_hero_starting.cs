/*
 * Drives one slot of the starting-hero row on page_hero. Init stores the slot index and owning
 * page, then looks up child widgets by name. Refresh reads the slot's hero from
 * DEF.gHeroStartingList and sets lock, icon, focus and star grade. OnClick either opens the slot
 * purchase or asks the page to focus this slot. Init must run before Refresh or OnClick, since
 * both use the cached widgets.
 */
using UnityEngine;

public class scroll_hero_starting : MonoBehaviour
{
	private int m_Slot;

	private int m_Hero;

	private page_hero m_POPHero;

	private UISprite m_UIFocus;

	private UISprite m_UILock;

	private UISprite m_UIIcon;

	private Icon_star m_UIStar;

	private UILabel m_UIPlus;

	private UISprite m_UIColor;

	private UILabel m_UIColorLevel;

	public scroll_hero_starting()
	{
	}

	public void Refresh()
	{
		// The comparison is strict, so a slot index equal to DEF.gHeroOpenStarting is still open
		// and only higher indices are locked.
		if (this.m_Slot > DEF.gHeroOpenStarting)
		{
			this.m_UILock.gameObject.SetActive(true);
			this.m_UIFocus.gameObject.SetActive(false);
			this.m_UIIcon.gameObject.SetActive(false);
		}
		else
		{
			this.m_UILock.gameObject.SetActive(false);
			this.m_Hero = DEF.gHeroStartingList[this.m_Slot];
			// A negative entry in the starting list marks an open but empty slot, which shows
			// neither icon nor focus.
			if (this.m_Hero < 0)
			{
				this.m_UIIcon.gameObject.SetActive(false);
				this.m_UIFocus.gameObject.SetActive(false);
			}
			else
			{
				this.m_UIIcon.gameObject.SetActive(true);
				if (this.m_Slot == page_hero.FOCUS_STARTING)
				{
					this.m_UIFocus.gameObject.SetActive(true);
				}
				else
				{
					this.m_UIFocus.gameObject.SetActive(false);
				}
				DEF_Balancing_Hero.RefreshIcon(this.m_Hero, this.m_UIIcon, this.m_UIStar, this.m_UIPlus, false);
				this.m_UIPlus.gameObject.SetActive(true);
				this.m_UIColor.gameObject.SetActive(false);
				// Above 5 stars the grade label gives way to the color ball, which shows the
				// excess; for example STAR 7 displays 2.
				if (DEF_Balancing_Hero.getHero(this.m_Hero, false).STAR > 5)
				{
					this.m_UIPlus.gameObject.SetActive(false);
					this.m_UIColor.gameObject.SetActive(true);
					this.m_UIColorLevel.text = (DEF_Balancing_Hero.getHero(this.m_Hero, false).STAR - 5).ToString();
				}
			}
		}
	}

	public void OnClick()
	{
		// Lock visibility, set by Refresh, decides the click: a locked slot goes to the purchase
		// flow instead of focusing.
		if (this.m_UILock.gameObject.activeSelf)
		{
			this.m_POPHero.OpenSlotBuy();
		}
		else
		{
			this.m_POPHero.SetFocusSlot(this.m_Slot, true, true);
		}
	}

	public void SetFocus(int nSlot, bool nMotion)
	{
		if (this.m_Slot == nSlot)
		{
			this.m_UIFocus.gameObject.SetActive(true);
		}
		else
		{
			this.m_UIFocus.gameObject.SetActive(false);
		}
	}

	public void Init(int nIndex, page_hero nPageHero)
	{
		this.m_Slot = nIndex;
		this.m_POPHero = nPageHero;
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.m_UILock = base.transform.Find("lock").GetComponent<UISprite>();
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UIStar = this.m_UIIcon.transform.Find("Icon_star").GetComponent<Icon_star>();
		this.m_UIStar.Init();
		this.m_UIPlus = this.m_UIIcon.transform.Find("grade").GetComponent<UILabel>();
		this.m_UIColor = this.m_UIIcon.transform.Find("colorball").GetComponent<UISprite>();
		this.m_UIColorLevel = this.m_UIColor.transform.Find("text").GetComponent<UILabel>();
	}
}
