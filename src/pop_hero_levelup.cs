/*
 * Lets the player choose how many levels (m_UPCount) to attempt on a hero, pays the gold, and
 * passes the success rate and count to page_hero.LevelUPHeroStart. Open resets the count to 1 and
 * reads the per-level price and the success rate. The arrow buttons step the count up or down, and
 * RefreshText rebuilds the level label, the star icon and the total price.
 */
using UnityEngine;

public class pop_hero_levelup : MonoBehaviour {

	int m_Hero;
	int m_UPCount;
	page_hero m_PageHero;

	pop_motion m_POP;
	UILabel	m_UICoin;
	Icon_star m_UIStar;
	UILabel m_UIUpCount;
	
	public pop_alert m_POPAlert;

	long m_Coin;
	int m_SuccessRate;
	
	UILabel m_UISuccess;
	UILabel m_UICount;

	System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Open(int nHero)
	{
		m_POP.Play();

		m_UPCount = 1;

		m_Hero = nHero;
		
		m_Coin = DEF_Balancing_Hero.getCoinNeedToLevelUP(nHero);
		m_SuccessRate = DEF_Balancing_Hero.LEVEL_UP_RATE(nHero);
		m_UICoin.text = m_Coin.ToString();
		m_UISuccess.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_LEVELUP_RATE).Replace("[%]", m_SuccessRate.ToString());
		
		RefreshText();
	}

	public void RefreshText()
	{
		int aStar = DEF_Balancing_Hero.getHero(m_Hero).STAR;
		int aLevel = DEF_Balancing_Hero.getHero(m_Hero).LEVEL;

		// The star is clamped to 5 so it stays a valid LEVEL_BOUNCE index and the icon never shows
		// more than five stars.
		aStar = aStar > 5 ? 5 : aStar;

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(aLevel.ToString());
		m_TempStr.Append(" / ");
		m_TempStr.Append(DEF_Balancing_Hero.LEVEL_BOUNCE[aStar].ToString());

		m_UICount.text = m_TempStr.ToString();
		
		// The total is the per-level price times the count, for example 150 × 3 = 450;
		// OnClick_LevelUP compares this value against gold.
		m_Coin = DEF_Balancing_Hero.getCoinNeedToLevelUP(m_Hero) * m_UPCount;
		m_UICoin.text = m_Coin.ToString();
		
		m_UIStar.Refresh(aStar);
		
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("+0~");
		m_TempStr.Append(m_UPCount.ToString());
		
		m_UIUpCount.text = m_TempStr.ToString();
	}

	public void OnClick_Left()
	{
		if(m_UPCount > 1)
		{
			m_UPCount --;
			RefreshText();
		}
	}
	
	public void OnClick_Right()
	{
		int aStar = DEF_Balancing_Hero.getHero(m_Hero).STAR;
		int aLevel = DEF_Balancing_Hero.getHero(m_Hero).LEVEL;
		
		aStar = aStar > 5 ? 5 : aStar;
		
		// The count grows only while count + level stays below the cap. With level 7 and a cap of
		// 10: at count 2, 2 + 7 = 9 < 10, so the count becomes 3; at count 3, 3 + 7 = 10, so it
		// stops at 3.
		if(m_UPCount + aLevel < DEF_Balancing_Hero.LEVEL_BOUNCE[aStar])
		{
			m_UPCount ++;
			RefreshText();
		}
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_LevelUP()
	{
		// If gold is short, only the alert opens; nothing is spent and the popup stays open.
		if(DEF.GOLD < m_Coin)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_GOLD));

			return;
		}

		m_PageHero.LevelUPHeroStart(m_SuccessRate, m_UPCount);
		DEF.gLevelUPCount ++;
		
		DEF.UseGold(-m_Coin);

		DEF.SAVE();
		DEF.SAVE_NOW();
		
		OnClick_Close();
	}
	
	public void Init(page_hero nPageHero)
	{
		m_PageHero = nPageHero;

		m_POP = transform.GetComponent<pop_motion>();
		m_UICoin = m_POP.transform.Find("pop").Find("cash").GetComponent<UILabel>() as UILabel;
		m_UISuccess = m_POP.transform.Find("pop").Find("success").GetComponent<UILabel>() as UILabel;
		m_UICount = m_POP.transform.Find("pop").Find("count").GetComponent<UILabel>() as UILabel;
		m_UIStar = m_POP.transform.Find("pop").Find("Icon_star").GetComponent<Icon_star>() as Icon_star;
		m_UIStar.Init();
		m_UIUpCount = m_POP.transform.Find("pop").Find("up_count").GetComponent<UILabel>() as UILabel;
	}
}
