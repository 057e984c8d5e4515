/*
 * Sells one extra artifact slot for cash. Open shows the price from the balancing table.
 * OnClick_Buy raises DEF.gArtifactMax, charges the price, saves, and then focuses the new last
 * slot in the artifact panel.
 */
using UnityEngine;

public class pop_hero_weapon_artifact_slot : MonoBehaviour
{
    long m_Cash;
    UILabel m_UICash;
    public pop_alert m_POPAlert;
    pop_motion m_UIPOPMotion;
    pop_hero_weapon_artifact m_POPArtifact;
    public void Open()
    {
        m_UIPOPMotion.Play();
        m_Cash = DEF_Balancing_Artifact.GetSlotOpenNeedCash();
        m_UICash.text = m_Cash.ToString();
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_Buy()
    {
        if (DEF.Cash >= m_Cash)
        {
            DEF.gArtifactMax++;
            DEF.UseCash(-m_Cash);
            DEF.SAVE();
            DEF.SAVE_NOW();

            gameObject.SetActive(false);
            // The new slot is gArtifactMax - 1, so a max of 4 focuses index 3; Refresh(false) then
            // redraws without applying the focus again.
            m_POPArtifact.SetFocus(DEF.gArtifactMax - 1);
            m_POPArtifact.Refresh(false);
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }

    public void Init(pop_hero_weapon_artifact nPOPArtifact)
    {
        m_POPArtifact = nPOPArtifact;
        m_UIPOPMotion = GetComponent<pop_motion>();
        m_UICash = transform.Find("cash").GetComponent<UILabel>();
    }
}
