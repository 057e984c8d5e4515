/*
 * Sells one more starting hero slot for the fixed cash price SLOT_OPEN_PRICE. On purchase it
 * increments DEF.gHeroOpenStarting, saves, refreshes page_hero's starting slots and focuses the
 * newly opened slot; if cash is short it shows an alert instead. Init must run first to cache the
 * popup motion and the price label.
 */
using UnityEngine;

public class pop_hero_slotopen : MonoBehaviour {

	int m_Hero;

	page_hero m_PageHero;
	
	pop_motion m_POP;
	UILabel	m_UICash;
	
	public pop_alert m_POPAlert;
	
	public void Open()
	{
		m_POP.Play();
		
		m_UICash.text = DEF_Balancing_Hero.SLOT_OPEN_PRICE.ToString();
	}
	
	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClick_Open()
	{
		long aCash = DEF_Balancing_Hero.SLOT_OPEN_PRICE;
		
		if(DEF.Cash >= aCash)
		{
			DEF.gHeroOpenStarting ++;
			
			DEF.UseCash(-aCash);
			
			DEF.SAVE();
			
			m_PageHero.RefreshStarting();
			
			// The focus goes to the slot number just incremented above, so the refresh has to
			// happen before this call.
			m_PageHero.SetFocusSlot(DEF.gHeroOpenStarting, false, true);
			
			OnClick_Close();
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
		m_UICash = m_POP.transform.Find("pop").Find("cash").GetComponent<UILabel>() as UILabel;
	}
}
