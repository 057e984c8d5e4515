/*
 * Shows a popup that raises a hero's star grade by one in exchange for cash. Init caches the
 * labels, the spine, the star icon and the confirm sub-popup, and it must run before Open. Open
 * previews the hero at the next star and shows either the price or an alert, depending on
 * readiness. OnClick_OpenUpgradePOP shows the confirm step. OnClick_GradeUP charges cash, raises
 * STAR, resets LEVEL and PLUS, and then hands off to page_hero. The spine is hidden while the
 * confirm or alert popup is open, and FixedUpdate shows it again once both are closed.
 */
using UnityEngine;

public class pop_hero_gradeup : MonoBehaviour {
	int m_Hero;
	long m_NeedCash;
	page_hero m_PageHero;
	
	pop_motion m_POP;
	pop_motion m_POPUpgrade;
	UILabel	m_UICash;
	UILabel	m_UIAlert;
	UILabel	m_UIName;
	Icon_star m_UIStar;
	UILabel m_POPConfirmCash;
	
	public pop_alert m_POPAlert;

	Spine.Unity.SkeletonAnimation m_Spine;

	Vector3 m_TempVec = new Vector3();

	public void Open(int nHero)
	{
		m_Hero = nHero;
		// The preview uses STAR + 1, so a 2-star hero is shown with its 3-star look and three
		// stars on the icon.
		DEF_Balancing_Hero.SetHeroByStar(m_Spine, m_Hero, DEF_Balancing_Hero.getHero(m_Hero).STAR + 1);
		m_UIName.text = DEF_Balancing_Hero.getHeroName(m_Hero);
		m_UIStar.Refresh(DEF_Balancing_Hero.getHero(m_Hero).STAR + 1);
		// The price is read in both branches. The confirm label and OnClick_GradeUP use it later,
		// even though only the ready branch shows it here.
		m_NeedCash = DEF_Balancing_Hero.getCashNeedToGradeUP(nHero);
		int aWeaponLevel = DEF_Balancing_Weapon.ArrowLevel() / 10;

		// Both branches play the popup; readiness only decides whether the price label or the
		// alert text is visible.
		if(DEF_Balancing_Hero.IsReadyToUpgrade(m_Hero))
		{
			m_POP.Play();
			
			m_UICash.text = m_NeedCash.ToString();
			m_UICash.gameObject.SetActive(true);
			
			m_UIAlert.gameObject.SetActive(false);
		}
		else
		{
			m_POP.Play();
			
			m_UICash.gameObject.SetActive(false);
			
			m_UIAlert.gameObject.SetActive(true);
		}

		DEF_HeroSpine.CharactorRePositionAtInfo(DEF_HeroSpine.SORT.GRADE_HERO, m_Hero, m_Spine.gameObject);
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClick_OpenUpgradePOP()
	{
		m_POPUpgrade.Play();
		
		m_POPConfirmCash.text = m_NeedCash.ToString();
		
		m_Spine.gameObject.SetActive(false);
	}

	public void OnClick_GradeUP()
	{
		// At 5 stars or more the click does nothing, so the grade never goes past 5 through this
		// popup.
		if(DEF_Balancing_Hero.getHero(m_Hero).STAR >= 5)
		{
			return;
		}

		if(DEF.Cash >= m_NeedCash)
		{
			// A new star grade restarts both level and plus at zero.
			DEF_Balancing_Hero.getHero(m_Hero).STAR ++;
			DEF_Balancing_Hero.getHero(m_Hero).LEVEL = 0;
			DEF_Balancing_Hero.getHero(m_Hero).PLUS = 0;
			
			DEF.UseCash(-m_NeedCash);
			DEF.SAVE();
			DEF.SAVE_NOW();
			
			OnClick_Close();
			m_PageHero.GradeUPHeroStart();
			m_POPUpgrade.OnClick_Close();
		}
		else
		{
			// The spine is hidden while the alert is open; FixedUpdate brings it back after the
			// alert closes.
			m_Spine.gameObject.SetActive(false);

			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
		}
	}
	
	public void Init(page_hero nPageHero)
	{
		m_PageHero = nPageHero;
		
		m_POP = transform.GetComponent<pop_motion>();
		m_UICash = transform.Find("pop").Find("cash").GetComponent<UILabel>() as UILabel;
		m_UIAlert = transform.Find("pop").Find("alert").GetComponent<UILabel>() as UILabel;
		m_Spine = transform.Find("pop").Find("hero_spine").GetComponent<Spine.Unity.SkeletonAnimation>() as Spine.Unity.SkeletonAnimation;
		m_UIName = transform.Find("pop").Find("name").GetComponent<UILabel>() as UILabel;
		m_UIStar = m_UIName.transform.Find("Icon_star").GetComponent<Icon_star>() as Icon_star;
		m_UIStar.Init();
		
		m_POPUpgrade = transform.Find("pop_hero_upgrade_confirm").GetComponent<pop_motion>();
		m_POPConfirmCash = m_POPUpgrade.transform.Find("button").Find("cash").GetComponent<UILabel>() as UILabel;
	}
	
	void FixedUpdate()
	{
		// The spine is restored only when the alert, the confirm popup and the spine itself are
		// all inactive, which means whichever popup hid it has now closed.
		if(m_POPAlert.gameObject.activeSelf == false && m_Spine.gameObject.activeSelf == false && m_POPUpgrade.gameObject.activeSelf == false)
		{
			m_Spine.gameObject.SetActive(true);
		}
	}
}
