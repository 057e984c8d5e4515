/*
 * Renders one tile of the hero grid on page_hero and forwards taps to it. Refresh picks a display
 * state from m_Index. Index 100 and up is a bare lock. Indices above DEF.gHeroOpen are silhouettes
 * with an unlock-stage caption. An index equal to DEF_Balancing_Hero.LOCK_HERO_COUNT that is not
 * above gHeroOpen is a locked silhouette. Any other index is a hero tile, where the index equal to
 * gHeroOpen is the next one to unlock. OnClick repeats these range checks before focusing, and
 * Init must have cached the widgets first.
 */
using System;
using System.Text;
using UnityEngine;

public class scroll_icon_hero : MonoBehaviour
{
	private int m_Index;

	private UISprite m_UIIcon;

	private UISprite m_UILock;

	private UILabel m_UIGrade;

	private UISprite m_UIColor;

	private UILabel m_UIColorLevel;

	private UISprite m_UIFocus;

	private UISprite m_UINew;

	private UISprite m_UIUpgrade;

	private UISprite m_UIIsStarting;

	private UILabel m_UILockStage;

	private page_hero m_PageHero;

	private Icon_star m_UIStar;

	private button_motion m_UIButton;

	public pop_alert m_POPAlert;

	private StringBuilder m_TempStr = new StringBuilder();

	public scroll_icon_hero()
	{
	}

	public void Refresh()
	{
		// The New and upgrade badges are cleared up front, so only the branches below that need
		// them turn them back on.
		this.m_UINew.gameObject.SetActive(false);
		this.m_UIUpgrade.gameObject.SetActive(false);
		if (this.m_Index >= 100)
		{
			this.m_UILock.gameObject.SetActive(true);
			this.m_UILockStage.gameObject.SetActive(true);
			this.m_UIIcon.gameObject.SetActive(false);
			this.m_UIGrade.gameObject.SetActive(false);
			this.m_UIFocus.gameObject.SetActive(false);
			this.m_UIStar.gameObject.SetActive(false);
			this.m_UIIsStarting.gameObject.SetActive(false);
			this.m_UIColor.gameObject.SetActive(false);
		}
		else if (this.m_Index > DEF.gHeroOpen)
		{
			this.m_UILock.gameObject.SetActive(true);
			this.m_UILock.gameObject.SetActive(true);
			this.m_UILockStage.gameObject.SetActive(true);
			// Once DEF.HeroBestHeroMode has reached the hero's open stage, the caption turns
			// yellow with the ready text. Otherwise it stays white, and the "[%]" in
			// TEXT_LOCK_STATG is replaced by the stage number.
			if (DEF_Balancing_Hero.OpenStage(this.m_Index) <= DEF.HeroBestHeroMode)
			{
				this.m_UILockStage.color = DEF.COLOR(255f, 255f, 0f);
				this.m_UILockStage.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_OPEN_READY);
			}
			else
			{
				this.m_UILockStage.color = DEF.COLOR(255f, 255f, 255f);
				this.m_UILockStage.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_LOCK_STATG).Replace("[%]", DEF_Balancing_Hero.OpenStage(this.m_Index).ToString());
			}
			this.m_UIIcon.gameObject.SetActive(true);
			DEF_Balancing_Hero.RefreshIcon(this.m_Index, this.m_UIIcon, this.m_UIStar, this.m_UIGrade, false);
			// A black tint draws the hero as a silhouette while it is not yet available.
			this.m_UIIcon.color = DEF.COLOR(0f, 0f, 0f);
			this.m_UIStar.gameObject.SetActive(true);
			this.m_UIGrade.gameObject.SetActive(false);
			this.m_UIFocus.gameObject.SetActive(false);
			this.m_UIIsStarting.gameObject.SetActive(false);
			this.m_UIColor.gameObject.SetActive(false);
		}
		else if (this.m_Index != DEF_Balancing_Hero.LOCK_HERO_COUNT)
		{
			this.m_UILock.gameObject.SetActive(false);
			this.m_UILockStage.gameObject.SetActive(false);
			this.m_UIIcon.gameObject.SetActive(true);
			this.m_UIStar.gameObject.SetActive(true);
			DEF_Balancing_Hero.RefreshIcon(this.m_Index, this.m_UIIcon, this.m_UIStar, this.m_UIGrade, false);
			this.m_UIGrade.gameObject.SetActive(true);
			// The tile at exactly DEF.gHeroOpen is the next unlock and stays a silhouette. It gets
			// the New badge if its stage is reached; otherwise it shows the lock, a gold stage
			// caption and an empty grade.
			if (this.m_Index == DEF.gHeroOpen)
			{
				this.m_UIIcon.color = DEF.COLOR(0f, 0f, 0f);
				this.m_UIIsStarting.gameObject.SetActive(false);
				this.m_UILockStage.gameObject.SetActive(false);
				if (DEF_Balancing_Hero.OpenStage(this.m_Index) <= DEF.HeroBestHeroMode)
				{
					this.m_UINew.gameObject.SetActive(true);
				}
				else
				{
					this.m_UILock.gameObject.SetActive(true);
					this.m_UILockStage.gameObject.SetActive(true);
					this.m_UILockStage.color = DEF.COLOR(255f, 211f, 0f);
					this.m_UILockStage.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_LOCK_STATG).Replace("[%]", DEF_Balancing_Hero.OpenStage(this.m_Index).ToString());
					this.m_UIGrade.text = string.Empty;
				}
			}
			else
			{
				this.m_UIIcon.color = DEF.COLOR(255f, 255f, 255f);
				// Available heroes show the starting marker when IsStarting is true and the
				// upgrade badge when IsReadyToUpgrade is true.
				if (DEF_Balancing_Hero.IsStarting(this.m_Index))
				{
					this.m_UIIsStarting.gameObject.SetActive(true);
				}
				else
				{
					this.m_UIIsStarting.gameObject.SetActive(false);
				}
				if (DEF_Balancing_Hero.IsReadyToUpgrade(this.m_Index))
				{
					this.m_UIUpgrade.gameObject.SetActive(true);
				}
				this.m_UIGrade.gameObject.SetActive(true);
				this.m_UIColor.gameObject.SetActive(false);
				// Same rule as the starting slot: above 5 stars the color ball replaces the grade
				// and shows STAR minus 5, so 6 stars reads 1.
				if (DEF_Balancing_Hero.getHero(this.m_Index, false).STAR > 5)
				{
					this.m_UIGrade.gameObject.SetActive(false);
					this.m_UIColor.gameObject.SetActive(true);
					this.m_UIColorLevel.text = (DEF_Balancing_Hero.getHero(this.m_Index, false).STAR - 5).ToString();
				}
			}
		}
		else
		{
			this.m_UILock.gameObject.SetActive(true);
			this.m_UILock.gameObject.SetActive(true);
			this.m_UILockStage.gameObject.SetActive(false);
			this.m_UIIcon.gameObject.SetActive(true);
			DEF_Balancing_Hero.RefreshIcon(this.m_Index, this.m_UIIcon, this.m_UIStar, this.m_UIGrade, false);
			this.m_UIIcon.color = DEF.COLOR(0f, 0f, 0f);
			this.m_UIStar.gameObject.SetActive(true);
			this.m_UIGrade.gameObject.SetActive(false);
			this.m_UIColor.gameObject.SetActive(false);
			this.m_UIIsStarting.gameObject.SetActive(false);
		}
	}

	public void OnClick()
	{
		// Taps are ignored above gHeroOpen, at or above LOCK_HERO_COUNT, or whenever Refresh left
		// the lock visible, which includes the gHeroOpen tile before its stage is reached.
		if (this.m_Index > DEF.gHeroOpen)
		{
			return;
		}
		if (this.m_Index >= DEF_Balancing_Hero.LOCK_HERO_COUNT)
		{
			return;
		}
		if (this.m_UILock.gameObject.activeSelf)
		{
			return;
		}
		this.m_PageHero.SetFocus(this.m_Index, false);
		// The info panel is opened for the tapped hero only when page_hero.IsOpenInfoText()
		// returns true.
		if (this.m_PageHero.IsOpenInfoText())
		{
			this.m_PageHero.OpenHeroInfo(this.m_Index);
		}
	}

	public void SetFocus(int nIndex, bool nMotion)
	{
		if (nIndex == this.m_Index)
		{
			this.m_UIFocus.gameObject.SetActive(true);
			// The button_motion animation plays only on the tile that gains focus, and only when
			// nMotion is set.
			if (nMotion)
			{
				this.m_UIButton.Play();
			}
		}
		else
		{
			this.m_UIFocus.gameObject.SetActive(false);
		}
	}

	public void Init(page_hero nPageHero, int nIndex)
	{
		this.m_PageHero = nPageHero;
		this.m_Index = nIndex;
		this.m_UIButton = base.transform.GetComponent<button_motion>();
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UILock = base.transform.Find("lock").GetComponent<UISprite>();
		this.m_UILockStage = base.transform.Find("lock_stage").GetComponent<UILabel>();
		this.m_UIGrade = base.transform.Find("grade").GetComponent<UILabel>();
		this.m_UIColor = base.transform.Find("colorball").GetComponent<UISprite>();
		this.m_UIColorLevel = this.m_UIColor.transform.Find("text").GetComponent<UILabel>();
		this.m_UIFocus = base.transform.Find("focus").GetComponent<UISprite>();
		this.m_UINew = base.transform.Find("new").GetComponent<UISprite>();
		this.m_UIUpgrade = base.transform.Find("upgrade").GetComponent<UISprite>();
		// Here Icon_star is a direct child of the tile, while button_motion is read from the
		// tile's own GameObject.
		this.m_UIStar = base.transform.Find("Icon_star").GetComponent<Icon_star>();
		this.m_UIStar.Init();
		this.m_UIIsStarting = base.transform.Find("IsStarting").GetComponent<UISprite>();
	}
}
