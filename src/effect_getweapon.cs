/*
 * Plays a short "weapon obtained" popup on the object's own sprite, driven frame by frame from
 * Update rather than by tweens. Init must run first to cache the sprite, the spin effect, the
 * nested weapon icon and the "double" label. StartEffect arms the popup by setting m_EffectTimer
 * to 1. Update then counts frames: it slides the popup up while fading it in, holds it, then
 * drifts it up while fading it out. EndEffect resets the timer and hides the object.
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
using UnityEngine.UI;

public class effect_getweapon : MonoBehaviour
{
    private UISprite m_Image;
    private MotionEffect m_UIEffect;
    private icon_weapon m_Icon;
    private UILabel m_UIDouble;

    /// <summary>
    /// 0 means idle; any positive value is the frame count since StartEffect, and it is the only
    /// state that Update and StartEffect share.
    /// </summary>
    private int m_EffectTimer = 0;

    private Vector3 m_TempVec = new Vector3();
    //--------------------------------------------
    public bool StartEffect(DEF_Balancing_Weapon.WEAPON nWeapon, int nLevel)
    {
        // A popup already in progress is never restarted; the caller gets false and the current
        // animation keeps its timing.
        if (m_EffectTimer == 0)
        {
            m_EffectTimer = 1;
            this.gameObject.SetActive(true);
            m_Icon.Refresh(nWeapon, nLevel);
            m_UIEffect.gameObject.SetActive(false);
            // Alpha starts at 0 so the first frame of the fade-in does not flash the sprite at
            // full opacity.
            m_Image.alpha = 0.0f;

            // The "double" label is shown only while gSkill_1_Weapon is positive.
            if (DEF.gSkill_1_Weapon > 0)
            {
                m_UIDouble.gameObject.SetActive(true);
            }
            else
            {
                m_UIDouble.gameObject.SetActive(false);
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    //--------------------------------------------
    public void EndEffect()
    {
        m_EffectTimer = 0;
        this.gameObject.SetActive(false);
    }

    //=====================================================
    public void Init()
    {
        m_Image = this.GetComponent<UISprite>();
        m_UIEffect = this.transform.Find("effect").GetComponent<MotionEffect>();
        m_Icon = this.transform.Find("icon").GetComponent<icon_weapon>();
        m_Icon.Init();
        m_UIDouble = this.transform.Find("double").GetComponent<UILabel>();
    }

    //--------------------------------------------
    void Update()
    {
        if (m_EffectTimer > 0)
        {
            m_EffectTimer++;

            // The first Update raises the timer from 1 to 2, so nTimer starts at 0 and the frames
            // count from there.
            int nTimer = m_EffectTimer - 2;
            // During frames 0 to 20 the popup rises from y 50 to 90 (50 + 20 * 2) and its alpha
            // climbs from 0 to 1 (20 * 0.05). Frames 21 to 99 change nothing, so it holds in
            // place.
            if (nTimer <= 20)
            {
                m_TempVec.Set(0.0f, 50.0f + nTimer * 2.0f, 0.0f);
                if (page_stage.IsHeroMODE)
                {
                    m_TempVec.y -= 110.0f;
                }
                this.transform.localPosition = m_TempVec;
                m_Image.alpha = nTimer * 0.05f;

                if (nTimer == 20)
                {
                    m_UIEffect.gameObject.SetActive(true);
                    m_UIEffect.StartMotion(MotionEffect.TYPE.AUTO_SPIN);
                    m_UIEffect.m_Move = 3.0f;
                }
                else
                {
                    m_UIEffect.gameObject.SetActive(false);
                }
            }
            else if (nTimer == 100)
            {
                m_UIEffect.gameObject.SetActive(false);
            }
            else if (nTimer > 100)
            {
                // At frame 101 y becomes 100.5 and it then gains 0.5 per frame, so by frame 120 it
                // is at 110.
                m_TempVec.Set(0.0f, 100.0f + (nTimer - 100) * 0.5f, 0.0f);
                if (page_stage.IsHeroMODE)
                {
                    m_TempVec.y -= 80.0f;
                }
                this.transform.localPosition = m_TempVec;

                // Alpha reaches 0 at frame 120 (1 - 20 * 0.05), and the clamp keeps it from going
                // negative on the next frame.
                float nAlpa = 1.0f - ((nTimer - 100) * 0.05f);
                nAlpa = (nAlpa < 0.0f) ? 0.0f : nAlpa;
                m_Image.alpha = nAlpa;

                // The popup ends at frame 121, which is the 122nd Update after StartEffect.
                if (nTimer > 120)
                {
                    EndEffect();
                }
            }
        }
    }
}
