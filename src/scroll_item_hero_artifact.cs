/*
 * Draws one artifact slot of an artifact popup as locked, empty or holding an artifact, and passes
 * clicks on to the popup, which handles focus.
 */
using UnityEngine;

public class scroll_item_hero_artifact : MonoBehaviour {
    private int                     m_Index;
    
    private pop_hero_weapon_artifact    m_POPArtifact;

    private UISprite        m_UIIcon;
    private UISprite        m_UIIconBack;
    private UISprite        m_UILock;
    private UISprite        m_UIFocus;
    
    /// <summary>
    /// Slots at or beyond DEF.gArtifactMax are locked. Inside that range, a negative value in
    /// DEF.gArtifactList means an empty slot with a blank icon; any other value gives the icon and
    /// a background chosen by its grade. Locked and empty slots both use the grade 0 background.
    /// </summary>
    public void Refresh()
    {
        if (DEF.gArtifactMax <= m_Index) {
            m_UILock.gameObject.SetActive(true);
            m_UIIcon.gameObject.SetActive(false);
            m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(0);
        }
        else {
            m_UILock.gameObject.SetActive(false);
            m_UIIcon.gameObject.SetActive(true);
            int nValue = DEF.gArtifactList[m_Index];
            if (nValue >= 0) {
                m_UIIcon.spriteName = DEF_Balancing_Artifact.getSprite(DEF_Balancing_Artifact.GetInfoIndex(nValue));
                m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(DEF_Balancing_Artifact.GetInfoGrade(nValue));
            }
            else {
                m_UIIcon.spriteName = string.Empty;
                m_UIIconBack.spriteName = DEF_Balancing_Artifact.getSpriteBack(0);
            }
        }
    }
    public void OnClick()
    {   
        // The lock's visibility, set by Refresh, decides whether a click opens the popup's slot
        // window or focuses this slot.
        if (m_UILock.gameObject.activeSelf) {
            m_POPArtifact.OpenSlotPOP();
        }
        else {
            m_POPArtifact.SetFocus(m_Index);
        }
    }
    public void SetFocus(int nIndex)
    {
        if (m_Index == nIndex) {
            m_UIFocus.gameObject.SetActive(true);
        }
        else {
            m_UIFocus.gameObject.SetActive(false);
        }
    }
    public void Init(pop_hero_weapon_artifact nPOPArtifact, int nIndex)
    {
        m_POPArtifact   = nPOPArtifact;
        m_Index         = nIndex;
        // The background sprite is the component on this object itself, not on a child.
        m_UIIconBack    = this.GetComponent<UISprite>();
        m_UIIcon        = this.transform.Find("icon").GetComponent<UISprite>();
        m_UILock        = this.transform.Find("lock").GetComponent<UISprite>();
        m_UIFocus       = this.transform.Find("focus").GetComponent<UISprite>();
    }
}
