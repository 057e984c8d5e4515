/*
 * Shows one colour-ball result entry: a hero's ball icon, a count and an optional flash overlay.
 * Refresh can arm the flash, and Update then fades it out frame by frame. Init must run before
 * Refresh so that the child widgets are cached.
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
using DS2.UI.NGUI.Menu;
using LitJson;
using UnityEngine;
using UnityEngine.Advertisements;

public class icon_colorball_result : MonoBehaviour {
    
    private int m_Index;
    private int m_EffectTimer = 0;

    //서브위젯---------------------------------------
    private UILabel m_UICount;

    private UISprite m_UIIcon;
    private UISprite m_UIEffect;
//--------------------------------------------
    public void Refresh(int nRefresh, int nHero, int nCount, bool nEffect)
    {
        m_Index = nRefresh;

        m_UICount.text = nCount.ToString();
        m_UIIcon.spriteName = DEF_Balancing_Hero.getSpriteColorBallIcon(nHero);

        // The overlay is reset on every Refresh, so an entry refreshed without an effect never
        // keeps a leftover flash.
        m_EffectTimer = 0;
        m_UIEffect.alpha = 0.0f;
    
        if(nEffect)
        {
			m_EffectTimer = 1;
			// This 0.2 is visible for only one frame. The next Update recomputes the alpha from
			// the timer as 0.8 - 2 * 0.08 = 0.64.
			m_UIEffect.alpha = 0.2f;
        }
    }

//--------------------------------------------
    public void Init()
    {
        m_UICount = this.transform.Find("count").GetComponent<UILabel>();

        
        m_UIIcon = this.transform.Find("icon").GetComponent<UISprite>();
        m_UIEffect = this.transform.Find("effect").GetComponent<UISprite>();
    }
//--------------------------------------------
    void Update()
    {
        if (m_EffectTimer > 0)
        {
            m_EffectTimer++;

            // The timer goes 2, 3, … and the alpha goes 0.64, 0.56, …. At timer 10 the value is 0,
            // so the overlay is cleared and the timer stops.
            float nVal = 0.8f - (m_EffectTimer * 0.08f);
            if (nVal > 0.0f)
            {
                m_UIEffect.alpha = nVal;
            }
            else
            {
                m_UIEffect.alpha = 0.0f;
                m_EffectTimer = 0;
            }
        }
    }
}
