/*
 * Buys extra plus points for a hero with cash, either for a selected hero or in a random mode
 * (m_Select false). Open refuses with an alert in two cases: the selected hero is already at max
 * plus, or, in random mode, some hero is ready to grade up. Otherwise it shows the price. In
 * selected mode the arrow buttons change m_UPCount while keeping it below PLUS_BOUNCE, and
 * RefreshText reprices. OnClick_Plus charges the cash, calls page_hero.PlusUPHeroStart, saves and
 * logs an analytics event.
 */
using UnityEngine;

public class pop_hero_plus : MonoBehaviour {

	int m_Hero;
	long m_Cash;
	
	bool m_Select;
	
	int m_UPCount;
	
	page_hero m_PageHero;
	
	pop_motion m_POP;
	UILabel	m_UIcash;
	UILabel m_UITitleSelect;
	UILabel m_UIPlus;
	UILabel m_UIPlusUpCount;
	Icon_star m_UIStar;
	
	public pop_alert m_POPAlert;

	System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Open(bool nSelect, int nHero)
	{
		if(nSelect && DEF_Balancing_Hero.IsHeroMaxPlus(nHero))
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_PLUS_END));

			return;
		}

		if(nSelect == false && DEF_Balancing_Hero.IsReadyToUpgradeHero)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_EXIST_READY_UPGRADE_HERO));

			return;
		}

		m_POP.Play();

		m_Cash = DEF_Balancing_Hero.getCashNeedToPlusUP(nSelect, nHero);
		m_UIcash.text = m_Cash.ToString();

		m_Hero = nHero;

		m_Select = nSelect;
		if(nSelect)
		{
			m_UITitleSelect.gameObject.SetActive(true);
			m_UPCount = 1;
			RefreshText();
		}
		else
		{
			// Random mode keeps the count at 1 and never calls RefreshText, so the cash shown is
			// the single price read above.
			m_UPCount = 1;
			m_UITitleSelect.gameObject.SetActive(false);
		}

	}

	public void RefreshText()
	{
		int aStar = DEF_Balancing_Hero.getHero(m_Hero).STAR;
		int aPlus = DEF_Balancing_Hero.getHero(m_Hero).PLUS;

		// The star is clamped to 5 to stay a valid PLUS_BOUNCE index.
		aStar = aStar > 5 ? 5 : aStar;

		m_UIStar.Refresh(aStar);

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("+");
		m_TempStr.Append(m_UPCount.ToString());

		m_UIPlusUpCount.text = m_TempStr.ToString();
		m_TempStr.Remove(0, m_TempStr.Length);
		// This is an NGUI color tag, and "[-]" closes it, so only the resulting plus total is
		// tinted. For example, plus 2 with a count of 3 reads "5 / cap".
		m_TempStr.Append("[68FF00FF]");
		m_TempStr.Append((aPlus + m_UPCount).ToString());
		m_TempStr.Append("[-] / ");
		m_TempStr.Append(DEF_Balancing_Hero.PLUS_BOUNCE[aStar].ToString());

		m_UIPlus.text = m_TempStr.ToString();

		// The total is the per-unit price times the count, for example 200 × 4 = 800; OnClick_Plus
		// checks cash against this value.
		m_Cash = DEF_Balancing_Hero.getCashNeedToPlusUP(m_Select, m_Hero) * m_UPCount;
		m_UIcash.text = m_Cash.ToString();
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
		int aPlus = DEF_Balancing_Hero.getHero(m_Hero).PLUS;

		aStar = aStar > 5 ? 5 : aStar;

		// This uses the same cap rule as levelling. With PLUS at 4 and a cap of 6: at count 1, 1 +
		// 4 = 5 < 6, so the count becomes 2; at count 2 the sum is 6, so it stops there.
		if(m_UPCount + aPlus < DEF_Balancing_Hero.PLUS_BOUNCE[aStar])
		{
			m_UPCount ++;
			RefreshText();
		}
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Plus()
	{
		if(DEF.Cash >= m_Cash)
		{
			m_PageHero.PlusUPHeroStart(m_Select, m_UPCount);
			DEF.gPlusUPCount ++;

			DEF.UseCash(-m_Cash);
		
			DEF.SAVE();
			DEF.SAVE_NOW();
			OnClick_Close();

			if(m_Select)
			{
				// The event name embeds the 1-based hero number and the STAR value read after
				// PlusUPHeroStart has run.
				MyFirebase.Log("Hero_SelectPlusUP_" + (m_Hero+1) + "_STAR" + DEF_Balancing_Hero.getHero(m_Hero).STAR, 
				               "{\"Stage\":\"" + DEF.HeroBestHeroMode + "\"}");
			}
			else
			{
				MyFirebase.Log("Hero_PlusUP_Random" , 
				               "{\"Stage\":\"" + DEF.HeroBestHeroMode + "\"}");
			}
		}
		else
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
		}
	}

	public void Init(page_hero nPageHero)
	{
		m_PageHero = nPageHero;

		m_POP = transform.GetComponent<pop_motion>();
		m_UIcash = m_POP.transform.Find("pop").Find("cash").GetComponent<UILabel>() as UILabel;
		m_UITitleSelect = m_POP.transform.Find("pop").Find("text_select").GetComponent<UILabel>() as UILabel;
		m_UIPlus = m_POP.transform.Find("pop").Find("plus").GetComponent<UILabel>() as UILabel;
		m_UIPlusUpCount = m_POP.transform.Find("pop").Find("up_count").GetComponent<UILabel>() as UILabel;
		m_UIStar = m_POP.transform.Find("pop").Find("Icon_star").GetComponent<Icon_star>() as Icon_star;
		m_UIStar.Init();
	}
}
