/*
 * Shows the upgrade dialog for one artifact slot, spends artifact points to raise it, and fades an
 * effect sprite afterwards. Open stores the slot and resets the effect, and Refresh reads the
 * entry's icon, texts and the points needed. OnClick_Upgrade checks the level cap and DEF.ARTIFACT
 * before changing the entry and saving. Setting m_Effect to 1 starts the fade that FixedUpdate
 * runs.
 */
using UnityEngine;

public class pop_hero_weapon_artifact_up : MonoBehaviour
{
    int m_ListIndex;
    long m_NeedPoint;

    public pop_alert m_POPAlert;

    pop_motion m_POPMotion;
    
    pop_hero_weapon_artifact m_POPArtifact;

    UISprite m_UIIcon;
    UISprite m_UIIconBack;
    UISprite m_UIEffect;
    UILabel m_UIName;
    UILabel m_UIText;
    UILabel m_UIPoint;

    /// <summary>
    /// 0 means idle; any positive value is the current FixedUpdate tick of the fade.
    /// </summary>
    int m_Effect;
    public void Open(int nListIndex)
    {
        m_Effect = 0;
        m_UIEffect.alpha = 0;
        m_ListIndex = nListIndex;
        m_POPMotion.Play();
        Refresh();
    }

    void Refresh()
    {
        int _Index = DEF_Balancing_Artifact.GetInfoIndex(DEF.gArtifactList[m_ListIndex]); int _Grade = DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactList[m_ListIndex]);
        int _Level = DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactList[m_ListIndex]);
        m_NeedPoint = DEF_Balancing_Artifact.getNeedPointLevelUP(_Index, _Grade, _Level);

        m_UIIcon.spriteName = DEF_Balancing_Artifact.getSprite(_Index);
        m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(_Grade);
        m_UIName.text = DEF_Balancing_Artifact.getText(DEF.gArtifactList[m_ListIndex], _Index, _Grade, _Level, true, false);
        m_UIText.text =
        DEF_Balancing_Artifact.getText(DEF.gArtifactList[m_ListIndex], _Index, _Grade, _Level, false, true);
        m_UIPoint.text = m_NeedPoint.ToString();
    }


    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_Upgrade()
    {
        int _Grade = DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactList[m_ListIndex]);
        int _Level = DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactList[m_ListIndex]);

        // Returns without any message one level below the grade's max: if getMaxLevel returns 10,
        // levels 9 and up cannot be upgraded.
        if (_Level >= DEF_Balancing_Artifact.getMaxLevel(_Grade)-1)
        {
            return;
        }
        if (DEF.ARTIFACT >= m_NeedPoint)
        {
            DEF.UseArtifact(-m_NeedPoint);
            // The entry is raised by a fixed 100000, and Refresh then reads index, grade and level
            // again from the new value.
            DEF.gArtifactList[m_ListIndex] += 100000;

            DEF.SAVE();
            DEF.SAVE_NOW();

            Refresh();
            m_Effect = 1;
            // Refresh(true) makes the artifact panel redraw its detail area with the new cost and
            // text.
            m_POPArtifact.Refresh(true);
            MyFirebase.Log("Artifact_Upgrade", "{\"Best\":\"" + DEF.gBestInfinite + "\"}");
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_ARTIFACT));

        }
    }

    public void Init(pop_hero_weapon_artifact nPOPArtifact)
    {
        m_POPArtifact = nPOPArtifact;
        m_POPMotion = GetComponent<pop_motion>();
        m_UIIcon = transform.Find("icon").GetComponent<UISprite>();
        m_UIIconBack = m_UIIcon.transform.Find("back").GetComponent<UISprite>();
        m_UIEffect = m_UIIcon.transform.Find("effect").GetComponent<UISprite>();
        m_UIName = m_UIIcon.transform.Find("name").GetComponent<UILabel>();
        m_UIText = m_UIIcon.transform.Find("text").GetComponent<UILabel>();
        m_UIPoint = m_UIIcon.transform.Find("point").GetComponent<UILabel>();
    }
    void FixedUpdate()
    {
        // Starting from 1, ticks 2 to 10 raise alpha from 0.04 to 0.2, ticks 11 to 20 lower it
        // from 0.18 to 0, and tick 21 clears the effect.
        if (m_Effect > 0)
        {
            m_Effect += 1;
            if (m_Effect <= 10)
            {
                m_UIEffect.alpha = 0.02f * m_Effect;
            }
            else if (m_Effect <= (10 * 2))
            {
                m_UIEffect.alpha = 0.2f - (0.02f * (m_Effect - 10));
            }
            else
            {
                m_Effect = 0;
                m_UIEffect.alpha = 0;
            }
        }
    }
}
