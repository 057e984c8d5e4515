/*
 * Shows one hero's details in two panels: a main panel with name, stars, plus gauge, colorball
 * count, level gauge and action buttons, and a text panel with stat columns and a nine-entry skill
 * list. Init must run first, because it resolves every widget by child path and initializes the
 * star icons, the twelve weapon icons and the weapon popup. Open then stores the hero index, and
 * each later redraw reads that field. Button handlers forward the hero index to the owning
 * page_hero. LeveUPEffect and PlusUPEffect are driven by a frame counter from the caller and
 * return true once their animation is finished.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class pop_hero_detail : MonoBehaviour {
	/// <summary>
	/// Index of the hero on display, shown as a 1-based "NO." label; only Open changes it, and
	/// every other method reads it.
	/// </summary>
	private int m_Hero = 0;
	/// <summary>
	/// Owner page assigned in Init; the click handlers forward the hero index to it, and closing
	/// the text panel asks it to refresh.
	/// </summary>
	private page_hero m_PageHero;
	
	/// <summary>
	/// Text panel; its active state is what IsOpenInfoText reports and what RefreshInfoText and
	/// OnClick_CloseInfoText toggle.
	/// </summary>
	private GameObject m_POPInfoText;
	private GameObject m_POPInfoHero;
	
	private Spine.Unity.SkeletonAnimation m_Spine;
	private UILabel m_UILevel;
	private UILabel m_UIName;
	private UILabel m_UIPlus;
	private UISprite m_UIPlusGageEf;
	private UISprite m_UIPlusGage;
	private Icon_star m_UIStar;
	private UISprite m_UILevelGageEf;
	private UISprite m_UILevelGage;
	private UISprite m_UIIsStarting;
	private UILabel m_UIColorball;
	private UISprite m_UIColorballIcon;
	private UISprite m_UIBuyLock;
	private UISprite m_UIButtonBuy;
	private UISprite m_UIButtonLevelUP;
	private UISprite m_UIButtonPlus;
	private UISprite m_UIButtonUpgrade;
	private UISprite m_UIButtonColorUP;
	private UILabel m_UIButtonBuyCoin;
	private UILabel m_UIButtonBuyCash;
	private UISprite m_UIButtonIn;
	private UISprite m_UIButtonOut;
	
	private UILabel m_UIOpenStage;
	
	private UILabel m_UIInfoTitle;
	private UILabel m_UIInfoValue;
	private UILabel m_UIInfoChangeValue;
	private UILabel m_UIInfoName;
	private UISprite m_UIInfoIcon;
	private Icon_star m_UIIcon_star;
	private UISprite m_UIInfoLevelGage;
	private UILabel m_UIInfoLevel;
	private UILabel m_UIInfoPlus;
	private UISprite m_UIInfoIn;
	private UISprite m_UIInfoOut;
	/// <summary>
	/// The four skill arrays share one index, 0 to 8, filled in Init from the children named "0" to
	/// "8" under "skill".
	/// </summary>
	private UISprite[] m_UISkill = new UISprite[9];
	private UISprite[] m_UISkillLock = new UISprite[9];
	private UISprite[] m_UISkillSort = new UISprite[9];
	private UILabel[] m_UISkillName = new UILabel[9];
	
	private pop_motion m_UILevelUPFail;
	
	private UIScrollView m_UIScrollSkill;
	
	/// <summary>
	/// Six slots per panel, one set under the main panel's "Grid" and one under the text panel's
	/// "Weapon"; each icon gets its own slot index from Init.
	/// </summary>
	private icon_hero_set_weapon[] m_Weapon = new icon_hero_set_weapon[6];
	private icon_hero_set_weapon[] m_WeaponInText = new icon_hero_set_weapon[6];
	
	private pop_heros_weapon m_POPHeroWeapon;
	
	/// <summary>
	/// Scratch vector reused for the scale of the level gauge and the name label during the
	/// effects.
	/// </summary>
	private Vector3 m_TempVec = new Vector3();
	
	/// <summary>
	/// Shared scratch buffer: each label is built after clearing it with Remove(0, Length), so its
	/// content only has meaning between that clear and the ToString that follows.
	/// </summary>
	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder ();	
	
	/// <summary>
	/// No method here assigns this field, so it must be set elsewhere before OnClick_Buy reaches
	/// the locked case.
	/// </summary>
	public  pop_alert 	m_POPAlert;
	//------------------------------------------------------------------------------------
	public void Open(int nHero) {
		// Must be set before ChangeHero, which reads m_Hero rather than its own argument.
		m_Hero = nHero;
		
		ChangeHero( nHero );
		Refresh();
	}
	//------------------------------------------------------------------------------------
	public void Refresh() {
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("NO.");
		m_TempStr.Append((m_Hero+1).ToString());
		m_TempStr.Append(" ");
		m_TempStr.Append(DEF_Balancing_Hero.getHeroName(m_Hero, false));
		m_UIName.text = m_TempStr.ToString();
		//
		m_UIStar.Refresh(DEF_Balancing_Hero.getHero(m_Hero, false).STAR);
		m_UIPlus.text = DEF_Balancing_Hero.getHero(m_Hero, false).PLUS.ToString();
		m_UIPlusGageEf.gameObject.SetActive(false);
		m_UIPlusGage.fillAmount = DEF_Balancing_Hero.getHero(m_Hero, false).PLUS_GAGE;
		m_UIColorballIcon.spriteName = DEF_Balancing_Hero.getSpriteColorBallIcon(m_Hero);
		m_TempStr.Remove(0, m_TempStr.Length);
		// Colorball tier is STAR minus 5, clamped at 0: STAR 3 gives 0, STAR 8 gives 3.
		int nColorball = DEF_Balancing_Hero.getHero(m_Hero, false).STAR-5;
		nColorball = (nColorball < 0 ? 0 : nColorball);
		
		// Only tiers 0 to 5 (STAR up to 10) index NEED_COLORBALL_COUNT; from STAR 11 the label
		// shows the bare count with no target.
		if( nColorball < 6 ) {
			int nNeedColor = DEF_Balancing_Hero.NEED_COLORBALL_COUNT[nColorball];
			// A count below the target is prefixed with the NGUI color tag [ff0000], giving text
			// such as "[ff0000]2 / 5".
			if( DEF.getHeroColorBall(m_Hero) < nNeedColor ) {
				m_TempStr.Append("[ff0000]");
			}
			m_TempStr.Append(DEF.getHeroColorBall(m_Hero).ToString());
			m_TempStr.Append(" / ");
			m_TempStr.Append(nNeedColor.ToString());
			m_UIColorball.text = m_TempStr.ToString();
		} else {
			m_UIColorball.text = DEF.getHeroColorBall(m_Hero).ToString();
		}
		
		// Three cases relative to DEF.gHeroOpen: equal means the next hero offered for purchase,
		// lower means an owned hero, higher changes none of these widgets, so they keep their
		// previous state.
		if( m_Hero == DEF.gHeroOpen ) {
			m_UIButtonBuy.gameObject.SetActive(true);
			m_UIButtonIn.gameObject.SetActive(false);
			m_UIButtonOut.gameObject.SetActive(false);
			m_UIIsStarting.alpha = 0.1f;
			int nOpenStage = DEF_Balancing_Hero.OpenStage(m_Hero);
			// Buying opens only once the hero's open stage is at or below DEF.HeroBestHeroMode;
			// otherwise the lock sprite is shown, and OnClick_Buy reads that sprite's active
			// state.
			if( nOpenStage <= DEF.HeroBestHeroMode ) {
				int nPrice = DEF_Balancing_Hero.getBuyPrice(m_Hero);
				// The sign of the price picks the currency: -500 shows 500 on the coin label,
				// while zero or a positive value goes to the cash label.
				if( nPrice < 0 ) {
					m_UIButtonBuyCoin.gameObject.SetActive(true);
					m_UIButtonBuyCash.gameObject.SetActive(false);
					m_UIButtonBuyCoin.text = (nPrice*(-1)).ToString();
				} else {
					m_UIButtonBuyCoin.gameObject.SetActive(false);
					m_UIButtonBuyCash.gameObject.SetActive(true);
					m_UIButtonBuyCash.text = nPrice.ToString();
				}
				m_UIBuyLock.gameObject.SetActive(false);
				m_UIOpenStage.color = DEF.COLOR(255, 221, 0);
			} else {
				m_UIBuyLock.gameObject.SetActive(true);
				m_UIOpenStage.color = DEF.COLOR(255, 0, 0);
			}
			m_UILevelGage.gameObject.SetActive(false);
			m_UIOpenStage.gameObject.SetActive(true);
			// The localized text carries a "[%]" placeholder that is replaced by the stage number.
			m_UIOpenStage.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_HERO_OPEN_STAGE).Replace("[%]", nOpenStage.ToString());
		} else if( m_Hero < DEF.gHeroOpen ) {
			m_UIBuyLock.gameObject.SetActive(false);
			m_UIButtonBuy.gameObject.SetActive(false);
			m_UIOpenStage.gameObject.SetActive(false);
			// Starting status picks which of the In or Out buttons is shown and sets the
			// IsStarting sprite to full or 0.1 alpha.
			if( DEF_Balancing_Hero.IsStarting(m_Hero) ) {
				m_UIButtonIn.gameObject.SetActive(false);
				m_UIButtonOut.gameObject.SetActive(true);
				m_UIIsStarting.alpha = 1f;
			} else {
				m_UIButtonIn.gameObject.SetActive(true);
				m_UIButtonOut.gameObject.SetActive(false);
				m_UIIsStarting.alpha = 0.1f;
			}
			m_UILevel.gameObject.SetActive(true);
			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append("LV.");
			m_TempStr.Append(DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL.ToString());
			m_UILevel.text = m_TempStr.ToString();
			m_UILevelGage.gameObject.SetActive(true);
			m_UILevelGageEf.gameObject.SetActive(false);
			m_UILevelGage.fillAmount = DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL_GAGE;
		}
		
		// Past 5 stars the level and plus buttons follow their max checks, upgrade is fixed to
		// "button_3", and color-up stays "button_1" until STAR reaches 11.
		if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR > 5 ) {
			if( DEF_Balancing_Hero.IsHeroMaxLevel(m_Hero) )			m_UIButtonLevelUP.spriteName = "button_3";
			else													m_UIButtonLevelUP.spriteName = "button_4";
			if( DEF_Balancing_Hero.IsHeroMaxPlus(m_Hero) )			m_UIButtonPlus.spriteName 	 = "button_3";
			else													m_UIButtonPlus.spriteName 	 = "button_4";
			m_UIButtonUpgrade.spriteName = "button_3";
			m_UIButtonColorUP.spriteName = "button_1";
			//
			if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR >= 11 ) {
				m_UIButtonColorUP.spriteName = "button_3";
			}
		} else {
			// At 5 stars or below, color-up gets "button_1" only at exactly 5; the STAR == 5 tests
			// under the max checks assign the same sprite either way, so only the max check
			// matters.
			if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR == 5 )				m_UIButtonColorUP.spriteName = "button_1";
			else																	m_UIButtonColorUP.spriteName = "button_3";
			if( DEF_Balancing_Hero.IsHeroMaxLevel(m_Hero) ) {
				if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR == 5 )			m_UIButtonLevelUP.spriteName = "button_3";
				else																m_UIButtonLevelUP.spriteName = "button_3";
			} else																	m_UIButtonLevelUP.spriteName = "button_4";
			if( DEF_Balancing_Hero.IsHeroMaxPlus(m_Hero) ) {
				if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR == 5 )			m_UIButtonPlus.spriteName 	 = "button_3";
				else																m_UIButtonPlus.spriteName 	 = "button_3";
			} else																	m_UIButtonPlus.spriteName 	 = "button_4";
			// Upgrade shows "button_4" when ready, "button_1" below 5 stars when not ready, and
			// "button_3" at 5 when not ready.
			if( DEF_Balancing_Hero.IsReadyToUpgrade(m_Hero) ) 						m_UIButtonUpgrade.spriteName = "button_4";
			else if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR < 5 )			m_UIButtonUpgrade.spriteName = "button_1";
			else 																	m_UIButtonUpgrade.spriteName = "button_3";
		}
		// Weapon icons are redrawn at the end of every Refresh.
		RefreshHerosWeapon();
	}
	//------------------------------------------------------------------------------------
	public void RefreshHerosWeapon() {
		// Both panels hold six icons, so one loop index covers both arrays.
		for( int i = 0; i < m_Weapon.Length; i++ ) {
			m_Weapon[i].Refresh( m_Hero );
			m_WeaponInText[i].Refresh( m_Hero );
		}
	}
	//------------------------------------------------------------------------------------
	public bool IsOpenInfoText() {
		// m_POPInfoText is already a GameObject, so .gameObject refers to the panel itself.
		if( m_POPInfoText.gameObject.activeSelf == true ) {
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------------
	public void OnClick_OpenInfoText() {
		// Zero counts open the panel with no yellow highlights or "(+n)" deltas.
		RefreshInfoText(0, 0, 0);
	}
	//------------------------------------------------------------------------------------
	public void RefreshInfoText(int nLevelUPCount, int nPlusCount, int nGradeUP) {
		m_POPInfoText.gameObject.SetActive(true);
		DEF_Balancing_Hero.RefreshIcon(m_Hero, m_UIInfoIcon, m_UIIcon_star, m_UIInfoPlus, false);
		if( DEF_Balancing_Hero.IsStarting(m_Hero) ) {
			m_UIInfoIn.gameObject.SetActive(false);
			m_UIInfoOut.gameObject.SetActive(true);
		} else {
			m_UIInfoIn.gameObject.SetActive(true);
			m_UIInfoOut.gameObject.SetActive(false);
		}
		
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("NO.");
		m_TempStr.Append((m_Hero+1).ToString());
		m_TempStr.Append(" ");
		m_TempStr.Append(DEF_Balancing_Hero.getHeroName(m_Hero, false));
		m_UIInfoName.text = m_TempStr.ToString();
		
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("LV.");
		m_TempStr.Append(DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL.ToString());
		m_UIInfoLevel.text = m_TempStr.ToString();
		m_UIInfoLevelGage.fillAmount = DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL_GAGE;

		m_TempStr.Remove(0, m_TempStr.Length);
		// Title column of nine lines; the value column built below must keep the same line order
		// (job, attack, attack speed, HP, critical, critical rate, push, max count, energy), so
		// adding a line to one needs a matching line in the other.
		m_TempStr.Append(RootGlobal.TEXT[15]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[0]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[1]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[2]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[6]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[5]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[9]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[10]);
		m_TempStr.Append("\n");
		m_TempStr.Append(RootGlobal.TEXT[14]);
		
		m_UIInfoTitle.text = m_TempStr.ToString();
		
		m_TempStr.Remove(0, m_TempStr.Length);

		m_TempStr.Append(DEF_Balancing_Hero.getJobText(m_Hero));
		// "[-]" closes the current NGUI color, such as the yellow opened for a delta, before the
		// next line.
		m_TempStr.Append("[-]\n");

		// Attack and its delta are both shown times 10: a base of 12 with a change of 3 reads
		// "120[ffdd00](+30)". The delta only appears when positive.
		long nChange = DEF_Balancing_Hero.IsChange_ATTACK(m_Hero, nLevelUPCount, nPlusCount, nGradeUP)*10;
		m_TempStr.Append((DEF_Balancing_Hero.ATTACK(m_Hero, 0, 0, 0, false)*10).ToString());
		if( nChange > 0 ) {
			m_TempStr.Append("[ffdd00](+");
			m_TempStr.Append(nChange.ToString());
			m_TempStr.Append(")");
		}
		m_TempStr.Append("[-]\n");
		m_TempStr.Append(DEF_Balancing_Hero.ATTACK_SPEED_TEXT(m_Hero));
		m_TempStr.Append("\n");
		// HP and its delta are shown unscaled, unlike attack and critical.
		nChange = DEF_Balancing_Hero.IsChange_HP(m_Hero, nLevelUPCount, nPlusCount, nGradeUP);
		m_TempStr.Append(DEF_Balancing_Hero.HP(m_Hero, 0, 0, 0, false).ToString());
		if( nChange > 0 ) {
			m_TempStr.Append("[ffdd00](+");
			m_TempStr.Append(nChange.ToString());
			m_TempStr.Append(")");
		}
		m_TempStr.Append("[-]\n");
		nChange = DEF_Balancing_Hero.IsChange_CRITICAL(m_Hero, nLevelUPCount, nPlusCount, nGradeUP)*10;
		m_TempStr.Append((DEF_Balancing_Hero.CRITICAL(m_Hero, 0, 0, 0, false)*10).ToString());
		if( nChange > 0 ) {
			m_TempStr.Append("[ffdd00](+");
			m_TempStr.Append(nChange.ToString());
			m_TempStr.Append(")");
		}
		m_TempStr.Append("[-]\n");
		// Critical rate is divided by 100 and given a percent sign, so a stored 2500 reads "25%".
		m_TempStr.Append((DEF_Balancing_Hero.CRITICAL_RATE(m_Hero, false)/100).ToString());
		m_TempStr.Append("%\n");
		m_TempStr.Append(DEF_Balancing_Hero.PUSH(m_Hero, false).ToString());
		m_TempStr.Append("\n");
		m_TempStr.Append(DEF_Balancing_Hero.MAX_COUNT(m_Hero, false).ToString());
		m_TempStr.Append("\n");
		m_TempStr.Append(DEF_Balancing_Hero.ENERGY_NEED(m_Hero, false).ToString());
		
		m_UIInfoValue.text = m_TempStr.ToString();
		
		int nStar = DEF_Balancing_Hero.getHero(m_Hero, false).STAR;
		// Star is capped at 5 to index PLUS_BOUNCE and LEVEL_BOUNCE, so any hero past 5 stars
		// shows the 5-star caps; both arrays need at least six entries.
		nStar = (nStar > 5 ? 5 : nStar);
		
		m_TempStr.Remove(0, m_TempStr.Length);
		// Plus value is tinted yellow only after a plus-up; the "[-]" after it closes that color.
		if( nPlusCount > 0 ) {
			m_TempStr.Append("[ffdd00]");
		}
		m_TempStr.Append(DEF_Balancing_Hero.getHero(m_Hero, false).PLUS.ToString());
		m_TempStr.Append("[-] / ");
		m_TempStr.Append(DEF_Balancing_Hero.PLUS_BOUNCE[nStar].ToString());
		m_TempStr.Append("\n");
		if( nLevelUPCount > 0 ) {
			m_TempStr.Append("[ffdd00]");
		}
		m_TempStr.Append(DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL.ToString());
		m_TempStr.Append("[-] / ");
		m_TempStr.Append(DEF_Balancing_Hero.LEVEL_BOUNCE[nStar].ToString());
		m_UIInfoChangeValue.text = m_TempStr.ToString();
		
		
		// Skill i counts as unlocked when i <= STAR: with STAR 3, skills 0 to 3 are green and 4 to
		// 8 are white at 0.2 alpha. Unlocked skills above index 5 are magenta instead of green.
		for( int i = 0; i < m_UISkill.Length; i++ ) {
			// The description label is found again through the "text/text" path on each access
			// rather than being cached in Init.
			m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().text = RootGlobal.HERO_SKILL[ m_Hero, i ];
			m_UISkillName[i].text = RootGlobal.HERO_SKILL_NAME[ m_Hero, i ];
			if( i <= DEF_Balancing_Hero.getHero(m_Hero, false).STAR ) {
				if( i > 5 ) {
					m_UISkillName[i].color = DEF.COLOR(251, 0, 255);
					m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().color = DEF.COLOR(251, 0, 255);
				} else {
					m_UISkillName[i].color = DEF.COLOR(51, 255, 0);
					m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().color = DEF.COLOR(51, 255, 0);
				}
				m_UISkillName[i].alpha = 1f;
				m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().alpha = 1f;
			} else {
				m_UISkillName[i].color = DEF.COLOR(255, 255, 255);
				m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().color = DEF.COLOR(255, 255, 255);
				m_UISkillName[i].alpha = 0.2f;
				m_UISkill[i].transform.Find("text").Find("text").GetComponent<UILabel>().alpha = 0.2f;
			}
		}
		m_UIScrollSkill.ResetPosition();	// 스크롤 맨 위로 올림
	}
	//------------------------------------------------------------------------------------
	public void OnClick_CloseInfoText() {
		// Hides the text panel, then has the page redraw its hero list.
		m_POPInfoText.gameObject.SetActive(false);
		m_PageHero.RefreshHero();
	}
	//------------------------------------------------------------------------------------
	public void OnClick_Upgrade() {
		// Only heroes at 5 stars or below are forwarded, matching the upgrade button sprites set
		// in Refresh.
		if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR > 5 ) return;
		m_PageHero.OnClick_Upgrade(m_Hero);
	}
	//------------------------------------------------------------------------------------
	public void OnClick_ColorUP() {
		// Color-up is forwarded only below 11 stars, the same point where Refresh switches its
		// button to "button_3".
		if( DEF_Balancing_Hero.getHero(m_Hero, false).STAR < 11 ) {
			m_PageHero.OnClick_ColorUP(m_Hero);
		}
	}
	//------------------------------------------------------------------------------------
	public void OnClick_Buy() {
		// The lock sprite state set by Refresh gates the purchase; an unlocked hero at or past
		// LOCK_HERO_COUNT is silently ignored, and a locked one shows the alert instead.
		if( m_UIBuyLock.gameObject.activeSelf == false ) {
			if( m_Hero >= DEF_Balancing_Hero.LOCK_HERO_COUNT ) return;
			m_PageHero.OnClick_BuyHero(m_Hero);
		} else {
			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_YET_HERO ) );
		}
	}
	//------------------------------------------------------------------------------------
	public void OnClick_SetOn() {
		m_PageHero.OnClick_SetOnStarting(m_Hero);
	}
	//------------------------------------------------------------------------------------
	public void OnClick_SetOff() {
		m_PageHero.OnClick_SetOffStarting(m_Hero);
	}
	//------------------------------------------------------------------------------------
	public void ChangeHero( int nHero ) {
		// Uses the field m_Hero and ignores nHero: sets the Spine skeleton for the current star
		// count, then positions it for the info view.
		DEF_Balancing_Hero.SetHeroByStar(m_Spine, m_Hero, DEF_Balancing_Hero.getHero(m_Hero, false).STAR);
		DEF_HeroSpine.CharactorRePositionAtInfo(
			DEF_HeroSpine.SORT.INFO_HERO,
			m_Hero,
			m_Spine.gameObject
		);
	}
	//------------------------------------------------------------------------------------
	public void OnClick_LevelupFail() {
		// Closes the failure popup and returns the Spine to a looping "wait" at normal speed,
		// which ends the "head" animation started by a failed level-up.
		m_UILevelUPFail.OnClick_Close();
		m_Spine.state.SetAnimation( 0, "wait", true );
		m_Spine.state.TimeScale = 1f;
	}
	//------------------------------------------------------------------------------------
	public void OpenHeroWeappon( int nSlot ) {
		// Opens the weapon popup for the current hero; nSlot is the index an icon received in
		// Init.
		m_POPHeroWeapon.Open( m_Hero, nSlot );
	}
	//------------------------------------------------------------------------------------
	public void Init( page_hero nPageHero ) {
		// Must run before Open or Refresh. Every widget is looked up by child name, so a missing
		// or renamed child makes Init itself throw.
		m_PageHero = nPageHero;
		
		m_POPInfoText = transform.Find("info_text").gameObject;
		m_POPInfoHero = transform.Find("info_hero").gameObject;
		
		
		m_UIInfoTitle = m_POPInfoText.transform.Find("info").Find("title").GetComponent<UILabel>();
		m_UIInfoValue = m_POPInfoText.transform.Find("info").Find("value").GetComponent<UILabel>();
		m_UIInfoChangeValue = m_POPInfoText.transform.Find("info_change").Find("value").GetComponent<UILabel>();
		m_UIInfoName = m_POPInfoText.transform.Find("name").GetComponent<UILabel>();
		m_UIInfoIcon = m_POPInfoText.transform.Find("icon").GetComponent<UISprite>();
		m_UIIcon_star = m_POPInfoText.transform.Find("Icon_star").GetComponent<Icon_star>();
		// Star icons are initialized here before Refresh or RefreshIcon draws them.
		m_UIIcon_star.Init();
		m_UIInfoLevelGage = m_POPInfoText.transform.Find("level_gage").GetComponent<UISprite>();
		m_UIInfoLevel = m_UIInfoLevelGage.transform.Find("level").GetComponent<UILabel>();
		m_UIInfoPlus = m_UIInfoIcon.transform.Find("plus").GetComponent<UILabel>();
		m_UIInfoIn = m_POPInfoText.transform.Find("button_in").GetComponent<UISprite>();
		m_UIInfoOut = m_POPInfoText.transform.Find("button_out").GetComponent<UISprite>();
		
		
		m_UILevelGage = m_POPInfoHero.transform.Find("level_gage").GetComponent<UISprite>();
		m_UILevelGageEf = m_UILevelGage.transform.Find("effect").GetComponent<UISprite>();
		m_UILevel = m_UILevelGage.transform.Find("level").GetComponent<UILabel>();
		m_UIName = m_POPInfoHero.transform.Find("name").GetComponent<UILabel>();
		m_UIPlus = m_POPInfoHero.transform.Find("plus").GetComponent<UILabel>();
		m_UIPlusGage = m_UIPlus.transform.Find("gage").GetComponent<UISprite>();
		m_UIPlusGageEf = m_UIPlusGage.transform.Find("effect").GetComponent<UISprite>();
		m_UIStar = m_POPInfoHero.transform.Find("Icon_star").GetComponent<Icon_star>();
		m_UIStar.Init();
		m_UIIsStarting = m_POPInfoHero.transform.Find("IsStarting").GetComponent<UISprite>();
		m_UIColorball = m_POPInfoHero.transform.Find("colorball").GetComponent<UILabel>();
		m_UIColorballIcon = m_POPInfoHero.transform.Find("coloricon").GetComponent<UISprite>();
		m_UIOpenStage = m_POPInfoHero.transform.Find("open_stage").GetComponent<UILabel>();
		m_UIButtonBuy = m_POPInfoHero.transform.Find("button_buy").GetComponent<UISprite>();
		m_UIButtonLevelUP = m_POPInfoHero.transform.Find("button_levelup").GetComponent<UISprite>();
		m_UIButtonPlus = m_POPInfoHero.transform.Find("button_plusup").GetComponent<UISprite>();
		m_UIButtonUpgrade = m_POPInfoHero.transform.Find("button_gradeup").GetComponent<UISprite>();
		m_UIButtonColorUP = m_POPInfoHero.transform.Find("button_colorup").GetComponent<UISprite>();
		m_UIButtonBuyCoin = m_UIButtonBuy.transform.Find("coin").GetComponent<UILabel>();
		m_UIButtonBuyCash = m_UIButtonBuy.transform.Find("cash").GetComponent<UILabel>();
		m_UIButtonIn = m_POPInfoHero.transform.Find("button_in").GetComponent<UISprite>();
		m_UIButtonOut = m_POPInfoHero.transform.Find("button_out").GetComponent<UISprite>();
		m_UIBuyLock = m_POPInfoHero.transform.Find("buy_lock").GetComponent<UISprite>();
		m_Spine = m_POPInfoHero.transform.Find("hero_spine").GetComponent<Spine.Unity.SkeletonAnimation>();
		
		
		m_UIScrollSkill = m_POPInfoText.transform.Find("Scroll View").GetComponent<UIScrollView>();
		for( int i = 0; i < m_UISkill.Length; i++ ) {
			// Skill entries are the children named "0" to "8" under "Scroll View/skill".
			m_UISkill[i] = m_UIScrollSkill.transform.Find("skill").Find(i.ToString()).GetComponent<UISprite>();
			m_UISkillLock[i] = m_UISkill[i].transform.Find("lock").GetComponent<UISprite>();
			m_UISkillSort[i] = m_UISkill[i].transform.Find("sort").GetComponent<UISprite>();
			m_UISkillName[i] = m_UISkill[i].transform.Find("title").GetComponent<UILabel>();
		}
		
		
		// Main panel icons; the index passed to Init equals the array index and the suffix in the
		// child name.
		m_Weapon[0] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_0").GetComponent<icon_hero_set_weapon>();
		m_Weapon[0].Init( this, 0 );
		m_Weapon[1] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_1").GetComponent<icon_hero_set_weapon>();
		m_Weapon[1].Init( this, 1 );
		m_Weapon[2] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_2").GetComponent<icon_hero_set_weapon>();
		m_Weapon[2].Init( this, 2 );
		m_Weapon[3] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_3").GetComponent<icon_hero_set_weapon>();
		m_Weapon[3].Init( this, 3 );
		m_Weapon[4] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_4").GetComponent<icon_hero_set_weapon>();
		m_Weapon[4].Init( this, 4 );
		m_Weapon[5] = m_POPInfoHero.transform.Find("Grid").Find("icon_hero_set_weapon_5").GetComponent<icon_hero_set_weapon>();
		m_Weapon[5].Init( this, 5 );
		
		// Text panel icons use the same slot numbers, so slot n in either panel stands for the
		// same weapon slot.
		m_WeaponInText[0] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_0").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[0].Init( this, 0 );
		m_WeaponInText[1] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_1").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[1].Init( this, 1 );
		m_WeaponInText[2] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_2").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[2].Init( this, 2 );
		m_WeaponInText[3] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_3").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[3].Init( this, 3 );
		m_WeaponInText[4] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_4").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[4].Init( this, 4 );
		m_WeaponInText[5] = m_POPInfoText.transform.Find("Weapon").Find("icon_hero_set_weapon_5").GetComponent<icon_hero_set_weapon>();
		m_WeaponInText[5].Init( this, 5 );
		
		
		// Both popups are direct children of this object; the weapon popup gets a back reference
		// so it can reach this panel.
		m_UILevelUPFail = transform.Find("levelup_fail").GetComponent<pop_motion>();
		
		m_POPHeroWeapon = transform.Find("pop_heros_weapon").GetComponent<pop_heros_weapon>();
		m_POPHeroWeapon.Init(this);
	}
	//------------------------------------------------------------------------------------
	public bool LeveUPEffect(int nTimer, int nLevelUP) {
		if( nTimer == 1 ) {
			if( nLevelUP > 0 ) {
				DEF_Balancing_Hero.LEVEL_UP(m_Hero, nLevelUP);
			} else {
				m_UILevelUPFail.Play();
				m_Spine.state.SetAnimation( 0, "head", false );
				// The handler only reacts to "attack", so "head" keeps playing until
				// OnClick_LevelupFail resets it.
				m_Spine.state.Complete += AnimationCompletedEventHandler;
				m_Spine.state.TimeScale = 1f;
			}
			
			m_UILevelGage.color = DEF.COLOR(255, 0, 0);
			// Refresh hides the effect gauge, so it is re-enabled after the call and set to
			// LEVEL_GAGE_EFFECT.
			Refresh();
			
			m_UILevelGageEf.gameObject.SetActive(true);
			m_UILevelGageEf.fillAmount = DEF_Balancing_Hero.getHero(m_Hero, false).LEVEL_GAGE_EFFECT;
		}
		
		// On success the gauge scale follows nTimer: 1.01 to 1.09 for frames 1 to 9, then 1.1 -
		// 0.01 * nTimer, which is 1.0 at 10 down to 0.91 at 19, and 1 at frame 20.
		if( nTimer < 10 ) {
			if( nLevelUP > 0 ) {
				m_TempVec.Set( 1f+0.01f*nTimer, 1f+0.01f*nTimer, 1f+0.01f*nTimer );
				m_UILevelGage.transform.localScale = m_TempVec;
			}
		} else if( nTimer < 20 ) {
			if( nLevelUP > 0 ) {
				m_TempVec.Set( 1.1f-0.01f*nTimer, 1.1f-0.01f*nTimer, 1.1f-0.01f*nTimer );
				m_UILevelGage.transform.localScale = m_TempVec;
			}
		} else if( nTimer == 20) {
			if( nLevelUP > 0 ) {
				m_TempVec.Set( 1f, 1f, 1f );
				m_UILevelGage.transform.localScale = m_TempVec;
			}
		} else if( nTimer > 30) {
			m_UILevelGage.color = DEF.COLOR(255, 255, 255);
			m_UILevelGageEf.gameObject.SetActive(false);
			
			if( nLevelUP > 0 ) {
				RefreshInfoText(nLevelUP, 0, 0);
				
				m_Spine.state.SetAnimation( 0, "attack", false );
				m_Spine.state.Complete += AnimationCompletedEventHandler;
				m_Spine.state.TimeScale = 1f;
			}
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------------
	public bool PlusUPEffect(int nTimer, int nPlusUpCount) {
		if( nTimer == 1 ) {
			m_UIName.color = DEF.COLOR(255, 211, 0);
			DEF_Balancing_Hero.PLUS_UP(m_Hero, nPlusUpCount);
			Refresh();
		}
		
		if( nTimer < 10 ) {
			m_TempVec.Set( 1f+0.01f*nTimer, 1f+0.01f*nTimer, 1f+0.01f*nTimer );
			m_UIName.transform.localScale = m_TempVec;
		} else if( nTimer < 20 ) {
			m_TempVec.Set( 1.1f-0.01f*nTimer, 1.1f-0.01f*nTimer, 1.1f-0.01f*nTimer );
			m_UIName.transform.localScale = m_TempVec;
		} else if( nTimer == 20) {
			m_UIName.color = DEF.COLOR(255, 255, 255);
			m_TempVec.Set( 1f, 1f, 1f );
			m_UIName.transform.localScale = m_TempVec;
			RefreshInfoText(0, nPlusUpCount, 0);
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------------
	void FixedUpdate()  {
		
	}
	//--------------------------------------------------------------------------------------
	void AnimationCompletedEventHandler( TrackEntry nEntry )  {
        // Only animations whose names start with "attack" send track 0 back to a looping "wait";
        // any other completed animation is left as it is.
        if (nEntry.Animation.Name.StartsWith("attack")) {
			m_Spine.state.SetAnimation( 0, "wait", true );
			m_Spine.state.TimeScale = 1f;
        }
	}
}
