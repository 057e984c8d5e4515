/*
 * Shows the single offered artifact stored in DEF.gArtifactShopIndex, with a countdown to
 * DEF.gArtifactShopTime. RefreshItem(true) rolls a new offer and restarts the timer, while
 * RefreshItem(false) only redisplays the current offer. UpdateRefresh is driven from
 * pop_hero_shop's FixedUpdate; it updates the balance and countdown, and it rolls a new offer once
 * time runs out. The player can pay 200 cash to reroll, pay a rising cash price to extend the
 * timer, or buy the item with artifact currency.
 */
using UnityEngine;

public class pop_hero_shop_artifact : MonoBehaviour {
	public pop_alert m_POPAlert;
	
    pop_hero_shop m_POPShop;
	int m_Price;
	int m_Grade;
	int m_Index;
	int m_Level;
	int m_NeedArtifact;
	int m_NeedCash;

    pop_motion m_POPMotion;

    UISprite m_UIIconBack;
    UISprite m_UIIcon;

    UILabel m_UIArtifactNeed;
    UILabel m_UICashNeed;
    UILabel m_UITitle;

    UILabel m_UIArtifact;
    UILabel m_UIArtifactTime;

    System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    public void Open()
    {
        gameObject.SetActive(true);

        RefreshItem(false);
    }

    public void OnClick_Refresh()
    {
        if(DEF.Cash >= 200L)
        {
			// For an offer of grade 2 or more, the first click only opens the alert_refresh
			// confirm and returns without charging. A second click while that alert is open closes
			// it and goes on to pay and reroll.
			if(m_POPMotion.gameObject.activeSelf == false && DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactShopIndex) >= 2)
			{
				m_POPMotion.Play();

				MyFirebase.Log("Artifact_Refresh"
				               , "{\"Best\":\"" + DEF.gBestInfinite + "\"}");
				
				return;
			}
			else
			{
               	m_POPMotion.OnClick_Close();
			}

			// The cash is spent before RefreshItem(true), which calls DEF.SAVE, so this spend is
			// saved there.
			DEF.UseCash(-200L);

            RefreshItem(true);
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }

    public void OnClick_ADDTime()
    {
		// The price rises with each extension since the last reroll: 1000, then 2000, then 3000.
		// RefreshItem(true) resets the counter to zero.
		int aCash = 1000 * (DEF.gArtifactShopADDCount + 1);

        if(DEF.Cash >= aCash)
        {
        	DEF.UseCash(-aCash);
            // Extends the deadline by the same amount that RefreshItem gives a fresh cycle.
            DEF.gArtifactShopTime += 43200000L;
            DEF.gArtifactShopADDCount++;
			DEF.SAVE();
			DEF.SAVE_NOW();
		}
		else
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
		}
    }

    public void OnClick_Buy()
    {
    	// Any non-negative result from IsHaveThisItem is treated as already owned, and the
    	// purchase stops.
    	if(DEF_Balancing_Artifact.IsHaveThisItem(m_Index) >= 0)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_DUPLICATE_ARTIFACT));
			
			return;
		}

		// Only offers with a price of 0 are paid here, and they are paid in artifact currency; for
		// a nonzero price this click has no effect.
		if(m_Price == 0)
		{
			if(DEF.ARTIFACT >= m_NeedArtifact)
			{
				// A false result from GetArtifact is shown as the max-artifact alert. Only on true
				// is the currency spent and a new offer rolled.
				if(DEF_Balancing_Artifact.GetArtifact(DEF.gArtifactShopIndex) == true)
				{
					DEF.UseArtifact(-m_NeedArtifact);
					RefreshItem(true);

					MyFirebase.Log("Artifact_Buy"
					               , "{\"Best\":\"" + DEF.gBestInfinite + "\"}");
				}
				else
				{
					m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_ARTIFACT));
				}
			}
			else
			{
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_ARTIFACT));
			}
		}
    }
	
	void RefreshItem(bool nRefreshItem)
	{
		if(nRefreshItem)
		{
			// A deadline of zero is treated as no offer yet. It starts the timer and sets the
			// index to 1000 directly instead of rolling from a previous offer.
			if(DEF.gArtifactShopTime == 0L)
			{
				DEF.gArtifactShopTime = DEF.gServerTime + 43200000L + 1000L;
				DEF.gArtifactShopIndex = 1000L;
			}
			else
			{
				DEF.gArtifactShopTime = DEF.gServerTime + 43200000L + 1000L;
			
				int aIndex = (int)DEF.gArtifactShopIndex;
				
				// A reroll resets the extension counter, so OnClick_ADDTime pricing starts again
				// at 1000.
				DEF.gArtifactShopADDCount = 0;
            	DEF.gArtifactShopIndex = DEF_Balancing_Artifact.RefreshShopItem(aIndex);
           	}
            
			DEF.SAVE();
			DEF.SAVE_NOW();
		}

		m_Price = DEF_Balancing_Artifact.GetInfoPrice(DEF.gArtifactShopIndex);
		m_Grade = DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactShopIndex);
        m_Index = DEF_Balancing_Artifact.GetInfoIndex(DEF.gArtifactShopIndex);
        m_Level = DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactShopIndex);

        m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(m_Grade);
        m_UIIcon.spriteName = DEF_Balancing_Artifact.getSprite(m_Index);
        m_UITitle.text = DEF_Balancing_Artifact.getText(DEF.gArtifactShopIndex, m_Index, m_Grade, m_Level, true, true);
        
        // A price of 0 means the cost is in artifact currency; otherwise the cost is in cash. The
        // unused cost field is set to -1.
        if(m_Price == 0)
        {
        	m_UICashNeed.gameObject.SetActive(false);
        	m_UIArtifactNeed.gameObject.SetActive(true);
        	
            m_NeedArtifact = DEF_Balancing_Artifact.getFirstPrice(m_Index, m_Grade, m_Price);
            m_NeedCash = -1;
        
        	m_UIArtifactNeed.text = m_NeedArtifact.ToString();
        }
        else
        {
        	m_UICashNeed.gameObject.SetActive(true);
        	m_UIArtifactNeed.gameObject.SetActive(false);
        	
            m_NeedArtifact = -1;
            m_NeedCash = DEF_Balancing_Artifact.getFirstPrice(m_Index, m_Grade, m_Price);
            
        	m_UICashNeed.text = m_NeedCash.ToString();
        }
    }

    public void Init(pop_hero_shop nPOPShop)
    {
        m_POPShop = nPOPShop;

        m_UIIconBack = transform.Find("item").GetComponent<UISprite>() as UISprite;
        m_UIIcon = m_UIIconBack.transform.Find("icon").GetComponent<UISprite>() as UISprite;
        m_UIArtifactNeed = m_UIIconBack.transform.Find("needartifact").GetComponent<UILabel>() as UILabel;
        m_UICashNeed = m_UIIconBack.transform.Find("needcash").GetComponent<UILabel>() as UILabel;
        m_UITitle = m_UIIconBack.transform.Find("title").GetComponent<UILabel>() as UILabel;

        m_UIArtifact = transform.Find("artifact").GetComponent<UILabel>() as UILabel;
        m_UIArtifactTime = transform.Find("time").GetComponent<UILabel>() as UILabel;

        m_POPMotion = transform.Find("alert_refresh").GetComponent<pop_motion>() as pop_motion;
    }

    public void UpdateRefresh()
    {
        m_UIArtifact.text = DEF.ARTIFACT.ToString();
        // The remaining time is scaled by 0.001 and truncated before formatting. For example, a
        // difference of 65500 becomes 65.5 and then 65.
        long aTime = DEF.gArtifactShopTime - DEF.gServerTime;
        
        aTime = (long)(aTime *0.001f);
		
        string aFormat = DEF.GetIngTimeFormat(aTime);
        
		// A null format is treated as expired: the label shows 00:00 and a new offer is rolled.
		// That moves the deadline forward, so the next call formats normally again.
		if(aFormat != null)
		{
            m_UIArtifactTime.text = aFormat;
        }
        else
        {
            m_UIArtifactTime.text = "00:00";
            RefreshItem(true);
        }

    }
}
