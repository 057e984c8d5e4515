/*
 * Draws a weapon icon and its "+level" label, and is used by effect_getweapon among others. Init
 * caches the sprite on this object and its level child. Refresh either blanks the icon or shows
 * the sprite for the weapon and level.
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

public class icon_weapon : MonoBehaviour
{
    private UISprite m_UIIcon;
    private UILabel m_UILevel;

    StringBuilder m_TempStr = new StringBuilder();
    //===============================================
    public void Refresh(DEF_Balancing_Weapon.WEAPON nWeapon, int nLevel)
    {
        // A negative level blanks the icon. Only the sprite component is disabled, so the
        // GameObject and any other children stay active.
        if(nLevel < 0)
        {
            m_UILevel.gameObject.SetActive(false);
            m_UIIcon.enabled = false;
        }
        else
        {
            m_UIIcon.enabled = true;
            m_UIIcon.spriteName = DEF_Balancing_Weapon.getIconSprite(nWeapon, nLevel);
            // The sprite is resized to its native pixel size, because sprites for different levels
            // may differ in size.
            m_UIIcon.MakePixelPerfect();

            m_UILevel.gameObject.SetActive(true);

            // Level 0 still shows "+0". Only negative levels hide the label.
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("+");
            m_TempStr.Append( nLevel.ToString() );

            m_UILevel.text = m_TempStr.ToString();
        }
    }

    //===================================
    public void Init()
    {
        m_UIIcon = this.transform.GetComponent<UISprite>();
        m_UILevel = this.transform.Find("level").GetComponent<UILabel>();
    }
}
