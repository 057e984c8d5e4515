/*
 * Shows a short intro popup before a fight stage begins, then hands control back to the fight
 * page. Init caches the page and the child widgets and hides the popup, so it must run before
 * either start method. StartEffect or StartEffectPVP sets the label text and the hold length WAIT,
 * and sets m_Timer to 1. FixedUpdate counts physics steps from there, fades the panel over ten
 * steps once WAIT has passed, then calls StartStage on the page and deactivates itself.
 */
using UnityEngine;

using System.Collections.Generic;

public class pop_stage_info : MonoBehaviour
{
    private bool m_MissionDungeon;
    private InterfaceFightStage m_PageStage;
    private pop_motion m_UIPOP;
    private UIPanel m_UIThis;
    private UILabel m_UIStage;
    private UILabel m_UIReward;
    private UILabel m_UITip;
    private UISprite m_UIGrade;
    /// <summary>
    /// Zero means idle; any positive value is the number of fixed steps since the effect started,
    /// counted from 1.
    /// </summary>
    private int m_Timer;
    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
    /// <summary>
    /// Fixed steps the popup stays fully opaque before fading; every start method overwrites it, so
    /// the initializer only matters before the first call.
    /// </summary>
    private int WAIT = 50;
    public void StartEffect(long nStage, bool nWithHero, bool nDungeon, bool nInfinite)
    {
        m_Timer = 1;

        gameObject.SetActive(true);
        m_UIReward.gameObject.SetActive(false);

        m_UIPOP.Play();

        m_MissionDungeon = nDungeon;
        // PVP and infinite runs both show READY; infinite holds for 50 steps with no tip, while
        // PVP holds for 100 and shows the mission-dungeon tip.
        if (m_PageStage.IsPVP() || nInfinite)
        {
            m_UIStage.text = "READY";
            if(nInfinite)
            {
                WAIT = 50;
                m_UITip.gameObject.SetActive(false);
            }
            else
            {
                WAIT = 100;
                m_UITip.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_STAGE_TIP_MISSIONDUNGEON);
                m_UITip.gameObject.SetActive(true);
            }
        }
        else
        if (nDungeon)
        {
            WAIT = 100;

            // The builder is shared between calls, so it is emptied before each new text is built.
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("LV.");
            // The level focus is zero-based, so a focus of 0 is shown as "LV.1".
            m_TempStr.Append((DEF.gMissionDungeonLevelFocus + 1).ToString());
            m_UIStage.text = m_TempStr.ToString();

            m_UITip.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_STAGE_TIP_MISSIONDUNGEON);
            m_UITip.gameObject.SetActive(true);
        }
        else
        {
            WAIT = 50;

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append(nStage.ToString());
            // Stage 12, for example, produces "12[-] STAGE".
            m_TempStr.Append("[-] STAGE");

            m_UIStage.text = m_TempStr.ToString();
            m_UITip.gameObject.SetActive(false);
        }

        // A finished fade leaves alpha at or below zero, so opacity is restored on every start.
        m_UIThis.alpha = 1.0f;
    }

    public void StartEffectPVP()
    {
        // The tip label is not touched here, so it keeps whatever visibility the last StartEffect
        // call left.
        m_Timer = 1;

        gameObject.SetActive(true);
        m_UIReward.gameObject.SetActive(false);

        m_UIPOP.Play();

        WAIT = 50;
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("START");

        m_UIStage.text = m_TempStr.ToString();

        m_UIThis.alpha = 1.0f;
    }

    public void Init(GameObject nPageStage)
    {
        m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_UIThis = transform.GetComponent<UIPanel>();
        m_UIStage = transform.Find("stage").GetComponent<UILabel>();
        m_UITip = transform.Find("tip").GetComponent<UILabel>();
        m_UIReward = transform.Find("reward").GetComponent<UILabel>();
        m_UIGrade = transform.Find("grade").GetComponent<UISprite>();

        // The popup stays hidden until a start method activates it.
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (m_Timer > 0)
        {
            m_Timer++;

            if (m_Timer >= 10)
            {
                if (m_Timer > WAIT)
                {
                    // With WAIT at 50: step 51 gives alpha 0.9, step 60 gives 0.0, and step 61
                    // passes WAIT + 10 and ends the effect.
                    int t_Time = m_Timer - WAIT;

                    m_UIThis.alpha = 1.0f - 0.1f * t_Time;

                    if (m_Timer > WAIT + 10)
                    {
                        // The timer is cleared before the callback, so StartStage runs once per
                        // effect.
                        m_Timer = 0;
                        m_PageStage.StartStage();

                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
