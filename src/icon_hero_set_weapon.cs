/*
 * Draws one weapon slot in the hero detail popup, where m_Index is the slot number that Init
 * assigns. Refresh compares the slot number with the hero's STAR value and picks one of three
 * states: locked, empty (the base sprite for the weapon sort this slot expects), or equipped (that
 * weapon's back and icon sprites plus a "+N" label). A click opens the weapon chooser for this
 * slot through the parent popup, but only when the slot is not locked.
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

public class icon_hero_set_weapon : MonoBehaviour 
{
	private int m_Index = 0;
	//서브위젯-----------------------------------------
	private UISprite m_UILock;
	private UISprite m_UIBase;
	private UISprite m_UIWeapon;
	private UISprite m_UIBack;
	private UILabel m_UIPlus;
	private UISprite m_UIArrow;
	//-------------------------------------
	StringBuilder m_TempStr = new StringBuilder();
	//-------------------------------------
	private pop_hero_detail m_POPDetail;
	//====================================================
	public void Refresh(int nHero)
	{
		// A slot is usable when the hero's STAR is at least the slot number. For example, with
		// STAR 2, slots 0 to 2 are open and slot 3 is locked.
		if (DEF_Balancing_Hero.getHero (nHero, false).STAR >= m_Index)
		{
			m_UIArrow.gameObject.SetActive (false);

			int nHeroWeaponID = DEF_Balancing_Hero.getHeroWeapon (nHero, m_Index, false);
			// A negative weapon ID means nothing is equipped in this slot.
			if(nHeroWeaponID < 0)
			{
				m_UIBack.spriteName = "main_10";
				m_UIWeapon.gameObject.SetActive (false);
				m_UIBase.gameObject.SetActive (true);
				m_UIBase.spriteName = DEF_Balancing_Hero.getWeaponBaseSprite( DEF_Balancing_Hero.getHero(nHero, false).WeaponSort(m_Index ));
				
				// The arrow appears on an empty slot only when FindHeroWeaponSort returns true for
				// the sort this slot expects.
				if (DEF_Balancing_Hero.FindHeroWeaponSort (DEF_Balancing_Hero.getHero (nHero, false).WeaponSort (m_Index)))
				{
					m_UIArrow.gameObject.SetActive (true);
				}
			}	
			else
			{
				m_UIBack.spriteName = DEF_Balancing_Hero.getHeroWeaponIconBackSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nHeroWeaponID]);
				m_UIWeapon.spriteName = DEF_Balancing_Hero.getHeroWeaponIconSprite(DEF_Balancing_Hero.GetHeroWeaponList(false)[nHeroWeaponID]);
				m_UIWeapon.gameObject.SetActive (true);
				m_UIBase.gameObject.SetActive (false);
				
				// The cached builder is cleared and reused rather than a new string being built.
				// The result reads like "+3".
				m_TempStr.Remove(0, m_TempStr.Length);
				m_TempStr.Append("+");
				m_TempStr.Append(DEF_Balancing_Hero.GetHeroWeaponList(false)[nHeroWeaponID].PLUS().ToString());
				m_UIPlus.text = m_TempStr.ToString();
			}
			m_UILock.gameObject.SetActive (false);
		}
		else
		{
			m_UIBack.spriteName = "main_10";
			m_UILock.gameObject.SetActive (true);
			m_UIWeapon.gameObject.SetActive (false);
			m_UIBase.gameObject.SetActive (false);
			m_UIArrow.gameObject.SetActive (false);
		}
	}

	//------------------------------
	public void OnClick()
	{
		// The lock sprite's visibility doubles as the locked flag, so clicks follow whatever the
		// last Refresh decided.
		if (m_UILock.gameObject.activeSelf == false)
		{
			m_POPDetail.OpenHeroWeappon (m_Index);
		}
	}

	//------------------------------
	public void Init(pop_hero_detail nPOPDetail, int nIndex)
	{
		m_POPDetail = nPOPDetail;
		m_Index = nIndex;

		m_UIBack = this.transform.GetComponent<UISprite>();

		m_UILock = this.transform.Find("lock").GetComponent<UISprite>();
		m_UIBase = this.transform.Find("base_icon").GetComponent<UISprite>();

		m_UIWeapon = this.transform.Find("icon").GetComponent<UISprite>();
		// The plus label is a child of the weapon icon, so it hides along with the icon on empty
		// or locked slots.
		m_UIPlus = m_UIWeapon.transform.Find("plus").GetComponent<UILabel>();

		m_UIArrow = this.transform.Find("arrow").GetComponent<UISprite>();
	}
}
