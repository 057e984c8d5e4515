/*
 * Plays a timed overlay for level, plus and grade upgrades, advanced one step per FixedUpdate. It
 * calls back into page_hero to apply the change halfway through the fade and to run the count-up
 * afterwards. It saves DEF once the effect ends.
 */
using UnityEngine;

public class page_hero_effect : MonoBehaviour
{
	public enum SORT
	{
		LEVEL=0,
		PLUS=1,
		STAR=2,
    }

	/// <summary>
	/// 0 means idle; StartLevelUPEffect sets it to 1, and each tick advances it while the effect
	/// runs.
	/// </summary>
	private int m_Timer = 0;
	private SORT m_LevelUP;
    private int m_PlusUpCount = 0;

	private page_hero m_PageHero;

	private UISprite m_UIBack;
	private UISprite m_UIEffectChange;
    private GameObject m_EffectPlus;

    public void StartLevelUPEffect(SORT nLevelUP, int nSuccessRate, int nPlusUpCount)
	{		
		m_LevelUP = nLevelUP;
        m_PlusUpCount = nPlusUpCount;
        if (m_LevelUP == SORT.LEVEL)
        {
            int nSuccessCount = 0;
            for (int i=0; i<m_PlusUpCount; i++)
            {
                // Random.Range(0, 1000) yields 0 to 999, and %100 gives 0 to 99 evenly. A rate of
                // 30 with a count of 5 is five 30% rolls, and the successes replace the count.
                if (Random.Range(0, 1000)%100 < nSuccessRate)
                {
                    nSuccessCount++;
                }
            }
            m_PlusUpCount = nSuccessCount;
        }

		gameObject.SetActive(true);	
		
		m_EffectPlus.gameObject.SetActive(false);
		
		m_UIEffectChange.alpha = 0;
		m_Timer = 1;
	}


	public void Init(page_hero nPageHero)
	{
		m_PageHero = nPageHero;
		m_UIEffectChange = transform.Find("change_effect").GetComponent<UISprite>();
		m_EffectPlus = transform.Find("plus_effect").gameObject;
	}

	void FixedUpdate()
	{
		if (m_Timer > 0)
		{
			m_Timer++;
			// Ticks 2 to 9 fade the overlay in; tick 10 applies the change; ticks 11 to 19 fade it
			// out; ticks 20 to 80 show the plus effect.
			if (m_Timer < 10)
			{
				m_UIEffectChange.alpha = m_Timer*0.1f;
			}
			else if (m_Timer == 10)
			{
				if (m_LevelUP == SORT.LEVEL)
				{
					m_PageHero.LevelUPHeroSelect();
				}
				else if (m_LevelUP == SORT.PLUS)
				{
					m_PageHero.PlusUPHero();
				}
				else if (m_LevelUP == SORT.STAR)
				{
					
				}
			}
			else if (m_Timer < 20 )
			{
				m_UIEffectChange.alpha = 1.0f - (m_Timer-10)*0.1f;
			}
			else
			{
                int nTimePlusEnd = 80;
				if (m_Timer == 20 )
				{
					m_EffectPlus.gameObject.SetActive(true);
					
					m_UIEffectChange.alpha = 0;
				}
				else if (m_Timer == nTimePlusEnd)
				{
					m_EffectPlus.gameObject.SetActive(false);
				}
				else if (m_Timer > nTimePlusEnd)
				{
					// After tick 80 the elapsed ticks are passed to page_hero until it returns
					// true. STAR instead finishes on tick 81.
					if (m_LevelUP == SORT.LEVEL)
					{
						if (m_PageHero.LevelUPEffect(m_Timer-nTimePlusEnd, m_PlusUpCount))
						{
							m_Timer = 0;
							gameObject.SetActive(false);
							DEF.SAVE();
							DEF.SAVE_NOW();
						}
					}
					else if (m_LevelUP == SORT.PLUS)
					{
						if (m_PageHero.PlusUPEffect(m_Timer-nTimePlusEnd, m_PlusUpCount))
						{
							m_Timer = 0;
							gameObject.SetActive(false);
							DEF.SAVE();
							DEF.SAVE_NOW();
						}
					}
					else if (m_LevelUP == SORT.STAR)
					{
						m_Timer = 0;
						m_PageHero.GradeUPHero();
						gameObject.SetActive(false);
						DEF.SAVE();
						DEF.SAVE_NOW();
					}
				}
			}
		}	
	}
}
