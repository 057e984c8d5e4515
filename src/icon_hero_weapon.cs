/*
 * Shows one entry in the hero weapon picker. Refresh picks the m_Index-th entry of the hero weapon
 * list that belongs to the requested set and has a negative Focus. It hides itself if there is no
 * such entry. Otherwise it draws the weapon's back, icon and "+N" label, and dims the icon when
 * the weapon's sort differs from the target. OnClick reports the list position and slot number to
 * the parent pop_heros_weapon. The parent in turn calls SetFocus on the entries to move the focus
 * frame.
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

public class icon_hero_weapon : MonoBehaviour
{
    //서브위젯----------------------------------
    private UISprite m_UIIcon;
	private UISprite m_UIGrade;
	private UISprite m_UIFocus;
    private UILabel m_UIPlus;
    //부모
    private pop_heros_weapon m_POPHero;

	/// <summary>
	/// This is the slot number among matching weapons, not a position in the full weapon list.
	/// </summary>
	private int m_Index = 0;
    //목표 타입--------------------------------
    private DEF_Balancing_Hero.WEAPON m_Weapon;
    /// <summary>
    /// m_Set is stored for the matching loop; m_Weapon is stored but only the argument is compared
    /// below.
    /// </summary>
    private DEF_Balancing_Hero.WEAPON_SET m_Set;
    
	//목표 타입으로 정렬된 weaponlist에서의 위치(-1인 경우 unit 없음)
	private int m_WeaponListIndex;

    StringBuilder m_TempStr = new StringBuilder();

    //================================================
    public void Refresh(
        DEF_Balancing_Hero.WEAPON_SET nSet,
        DEF_Balancing_Hero.WEAPON nWeapon)
    {
        m_Set = nSet;
        m_Weapon = nWeapon;

		int nRefresh = 0;
        m_WeaponListIndex = -1;
        // The loop counts only matching weapons. For example, with m_Index 2 the third match is
        // taken, and fewer than three matches leave m_WeaponListIndex at -1.
        for (int i = 0; i < DEF_Balancing_Hero.GetHeroWeaponList(false).Length; i++)
        {
            if ((DEF_Balancing_Hero.GetHeroWeaponList(false)[i].SET() == m_Set) && (DEF_Balancing_Hero.GetHeroWeaponList(false)[i].Focus < 0))
            {
                if (nRefresh == m_Index) 
                {
                    m_WeaponListIndex = i;
                    break;
                }
                nRefresh++;
            }
        }

        if (m_WeaponListIndex < 0)
        {
			this.gameObject.SetActive (false);
        }
        else
        {
            this.gameObject.SetActive(true);
			
			m_UIGrade.spriteName = DEF_Balancing_Hero.getHeroWeaponIconBackSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex]);
            m_UIIcon.spriteName = DEF_Balancing_Hero.getHeroWeaponIconSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex]);
            
			// Refresh always clears the focus frame, so the parent has to call SetFocus again
			// afterwards to restore it.
			m_UIFocus.gameObject.SetActive(false);

			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append("+");
			m_TempStr.Append(DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].PLUS().ToString());
			m_UIPlus.text = m_TempStr.ToString();
			
            // A weapon of the target sort is drawn at full brightness with its "+N" label. Any
            // other sort is darkened to RGB 30 and has no label.
            if (DEF_Balancing_Hero.GetHeroWeaponList(false)[m_WeaponListIndex].SORT() == nWeapon)
			{
				m_UIIcon.color = DEF.COLOR(255.0f, 255.0f, 255.0f);
				m_UIPlus.gameObject.SetActive(true);
			}
			else
			{
				m_UIIcon.color = DEF.COLOR(30.0f, 30.0f, 30.0f);
				m_UIPlus.gameObject.SetActive(false);
			}
        }
    }

    //---------------------------------------
    public void OnClick()
    {
        // On a hidden entry the index sent is -1, although a hidden object does not normally
        // receive clicks.
        m_POPHero.SetFocus(this.m_WeaponListIndex, m_Index );
    }

    //===========================================
    public void SetFocus(int nFocus)
    {
        // Inactive entries are skipped, so they keep whatever focus state they last had until they
        // are refreshed.
        if (this.gameObject.activeSelf)
        {
			if(m_Index == nFocus)
            {
                m_UIFocus.gameObject.SetActive(true);
            }
            else
            {
                m_UIFocus.gameObject.SetActive(false);
            }
        }
    }

    //===========================================
    public void Init(pop_heros_weapon nPOPHero, int nIndex)
    {
		m_Index = nIndex;
        m_POPHero = nPOPHero;
		m_UIGrade = this.transform.GetComponent<UISprite>();
        m_UIIcon = this.transform.Find("icon").GetComponent<UISprite>();
		m_UIFocus = this.transform.Find("focus").GetComponent<UISprite>();
        m_UIPlus = this.transform.Find("plus").GetComponent<UILabel>();

    }
}
