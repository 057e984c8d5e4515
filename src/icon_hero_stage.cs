/*
 * Controls one hero summon button in the stage hero bar, either a full button or a mini one.
 * Refersh works out which hero fills slot m_Index from the normal, mission-dungeon or PvP starting
 * lists, caches its energy cost and cap, and lays out the widgets. FixedUpdate then highlights the
 * button whenever the parent popup's energy covers the cost and the cap is not yet reached. A
 * click either opens the hero list (mini) or asks the parent pop_stage_hero to summon the hero.
 * Init must run before any of these, because every widget and the parent reference come from it.
 */
using DS;
using DS2;
using DS2.IAP;
using DS2.Flow;
using DS2.UI;
using DS2.UI.Flow;
using DS2.UI.NGUI;
using DS2.UI.NGUI.Flow;
using DS2.UI.NGUI.RootPage;
using System.Collections.Generic;
using DS2.UI.NGUI.Menu;
using LitJson;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Text;

public class icon_hero_stage : MonoBehaviour
{
    private int m_Index = 0;

    private int m_Hero = 0;
    //서브위젯---------------------------------------
    private int m_NeedEnergy;
    private int m_MaxCount;

    /// <summary>
    /// A mini button shows no energy cost, and clicking it opens the hero list instead of
    /// summoning.
    /// </summary>
    private bool m_Mini;
    private bool m_Other;

	button_motion m_UIMotion;
	private UISprite m_UIIconBack;

    private UISprite m_UIIcon;
    private UILabel m_UIPlus;
    private Icon_star m_UIStar;
    private UILabel m_UICount;
    private UILabel m_UIEnergy;
    private UISprite m_UILock;
    //----------------------------------------
    StringBuilder m_TempStr = new StringBuilder();
    //--------------------------------------------
    private pop_stage_hero m_POPStageHero;
    //--------------------------------------------
	private bool tReady = false;
    //====================================================
    public void Refersh(bool nOther)
    {
        this.m_Hero = DEF.gHeroStartingList[m_Index];

		// In mission-dungeon mode the slot uses that mode's own list. Any hero ID at or above
		// gHeroOpen is treated as an empty slot (-1).
		if(page_stage.gModeMissionDungeon)
		{
			this.m_Hero = DEF.gModeMissionDungeonStarting[m_Index];
			if(m_Hero >= DEF.gHeroOpen) m_Hero = -1;
		}

		m_Other = nOther;
        // The opponent's PvP list takes priority over both earlier picks.
        if (nOther)
        {
            this.m_Hero = pop_pvp.gOtherHeroStarting[m_Index];
        }
		
        this.m_NeedEnergy = DEF_Balancing_Hero.ENERGY_NEED(this.m_Hero, nOther);
        this.m_MaxCount = DEF_Balancing_Hero.MAX_COUNT(this.m_Hero, nOther);

		// Every optional widget is hidden first, so each early return below leaves a clean locked
		// or empty button.
		m_UIIcon.gameObject.SetActive (false);
		m_UIStar.gameObject.SetActive (false);
		m_UICount.gameObject.SetActive (false);
		m_UIPlus.gameObject.SetActive (false);
		m_UIEnergy.gameObject.SetActive (false);
       	m_UILock.gameObject.SetActive (false);
        
		// Slots beyond gHeroOpenStarting are locked, except in mission-dungeon mode. For example,
		// with gHeroOpenStarting at 2, slot 3 shows the lock.
		if ((DEF.gHeroOpenStarting < this.m_Index) && (!page_stage.gModeMissionDungeon))
		{
			m_UILock.gameObject.SetActive (true);
			m_UIIconBack.spriteName = "grade_1";
			return;
		}
        if (this.m_Hero < 0)
        {
			m_UIIconBack.spriteName = "grade_1";
			return;
        }

		m_UIIcon.gameObject.SetActive (true);
		m_UIStar.gameObject.SetActive (true);
		m_UICount.gameObject.SetActive (true);

        RefreshCount();
        
        // RefreshIcon is given the plus label. The mini branch below hides that label again after
        // the call.
        DEF_Balancing_Hero.RefreshIcon(this.m_Hero, m_UIIcon, m_UIStar, m_UIPlus, nOther);

		if (!m_Mini) 
		{
			m_UIPlus.gameObject.SetActive (true);
			m_UIEnergy.gameObject.SetActive (true);
			m_UIEnergy.text = m_NeedEnergy.ToString ();
		} 
		else 
		{
			m_UIPlus.gameObject.SetActive(false);
		}
    }

    //-------------------------------------
    public void RefreshCount()
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        // The label reads as current count over cap, for example "2 / 5". The cap is looked up
        // again here rather than taken from m_MaxCount.
        m_TempStr.Append(m_POPStageHero.getHeroCount(m_Index).ToString());
        m_TempStr.Append(" / ");
        m_TempStr.Append(DEF_Balancing_Hero.MAX_COUNT(this.m_Hero, this.m_Other).ToString());
        m_UICount.text = m_TempStr.ToString();
    }

    //------------------------------
    public void OnClick()
    {
		if (m_Hero < 0) return;

		// While PvP auto-play is running, manual clicks are ignored.
		if (m_POPStageHero.IsPVP () && pop_pvp.gAutoPlay) return;

        if (m_Mini)
        {
            m_POPStageHero.OpenList();
        }
        else
        {
			if(!m_UILock.gameObject.activeSelf)
			{
				if (m_POPStageHero.Energy >= m_NeedEnergy)
				{
					// The motion plays only when the parent reports that the summon succeeded. The
					// energy check here only avoids calling CallHero when it cannot be afforded.
					if(m_POPStageHero.CallHero( m_Index, m_Hero, m_NeedEnergy))
					{
					   	m_UIMotion.Play();
					}
				}
			}
        }
    }

	//------------------------------
	public bool IsCanCall()
	{
		if(m_POPStageHero.Energy >= m_NeedEnergy)
		{
			// This does more than check: when energy is enough it calls CallHero. A true result
			// therefore means a summon was actually made.
			if(m_POPStageHero.CallHero( m_Index, m_Hero, m_NeedEnergy))
			{
				return true;
			}		
		}
		return false;
	}

    //------------------------------
    public void Init(pop_stage_hero nPOPStageHero, int nIndex, bool nMini, bool nOther)
    {
        // This value is replaced by the nOther argument on each Refersh.
        m_Other = nOther;

        m_Index = nIndex;

        m_Mini = nMini;

        this.m_POPStageHero = nPOPStageHero;

		m_UIMotion = this.transform.GetComponent<button_motion>();
		m_UIIconBack = this.transform.GetComponent<UISprite>();

        m_UIIcon = this.transform.Find("icon").GetComponent<UISprite>();
        m_UIPlus = this.transform.Find("plus").GetComponent<UILabel>();

		m_UIStar = this.transform.Find("Icon_star").GetComponent<Icon_star>();
		m_UIStar.Init ();
        m_UICount = this.transform.Find("count").GetComponent<UILabel>();
        m_UIEnergy = this.transform.Find("energy").GetComponent<UILabel>();
        m_UILock = this.transform.Find("lock").GetComponent<UISprite>();
    }
	//==========================================	
	//------------------------------
	void FixedUpdate()
	{
		// Empty slots never change their back sprite here; Refersh already set it to grade_1.
		if(m_Hero >= 0)
		{
	        // The button is ready only when it is unlocked, the current count is below the cap and
	        // energy covers the cost. If any of these fails, the back sprite returns to grade_1
	        // and the flag is cleared.
	        if ((!m_UILock.gameObject.activeSelf) && (m_POPStageHero.getHeroCount(m_Index) < this.m_MaxCount))
			{
	            int nNeedEnergy = m_NeedEnergy;
	            if (m_POPStageHero.Energy >= nNeedEnergy)
	            {
					// For example, with a cost of 5, energy rising from 4 to 5 switches the sprite
					// to grade_3 on one step, and on mini buttons it plays the motion. Later steps
					// at 5 or more do nothing until energy drops below 5 again.
					if(!tReady)
					{
						if (m_Mini)
						{
							m_UIMotion.Play();
						}
						m_UIIconBack.spriteName = "grade_3";
						tReady = true;
					}
	            }
	            else
	            {
					m_UIIconBack.spriteName = "grade_1";
					tReady = false;
	            }
			}
			else
			{
				m_UIIconBack.spriteName = "grade_1";
				tReady = false;
			}
	    }
	}
}
