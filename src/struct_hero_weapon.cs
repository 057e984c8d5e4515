/*
 * Represents one weapon whose plus, grade, set and kind are packed into a decimal index, with a
 * focus code for the hero and slot it is on. Create packs the parts and Load unpacks a stored
 * index. A negative index marks the entry as empty.
 */
using UnityEngine;

public class struct_hero_weapon
{	
	private int 						m_Plus=0;
	private int 						m_Grade=0;
	private int 						m_Index=-1;
	private int 						m_Focus=-1;
	private DEF_Balancing_Hero.WEAPON	m_WeaponSort=DEF_Balancing_Hero.WEAPON.EMPTY;
	private DEF_Balancing_Hero.WEAPON_SET	m_WeaponSet=DEF_Balancing_Hero.WEAPON_SET.EMPTY;

	public struct_hero_weapon()
	{
		Remove();
	}

	public void Create(DEF_Balancing_Hero.WEAPON nWeapon,DEF_Balancing_Hero.WEAPON_SET nSet,int nGrade,int nPlus)
	{
		// The ones digit is the kind, the tens the set, the hundreds the grade, and the thousands
		// and above the plus; for example, plus 2, grade 3, set 1 and kind 4 give 2314.
		m_Index=nPlus*1000+nGrade*100+(int)nSet*10+(int)nWeapon;
		m_WeaponSort=nWeapon;
		m_WeaponSet=nSet;
		m_Grade=nGrade;
		m_Plus=nPlus;
		m_Focus=-1;
	}

	public void Load(int nWeaponInfo,int nFocusInfo)
	{
		m_Index=nWeaponInfo;
		m_Focus=nFocusInfo;

		if(m_Index>=0)
		{
			m_Plus=m_Index/1000;
			m_Grade=(m_Index%1000)/100;
			m_WeaponSet=(DEF_Balancing_Hero.WEAPON_SET)((m_Index%100)/10);
			m_WeaponSort=(DEF_Balancing_Hero.WEAPON)(m_Index%10);
		}else{
			m_WeaponSort=DEF_Balancing_Hero.WEAPON.EMPTY;
			m_WeaponSet=DEF_Balancing_Hero.WEAPON_SET.EMPTY;
		}
	}

	public void SetOn(int nHero,int nSlot)
	{
		// Builds the same code that IsHave compares; hero 3 in slot 2 gives 32.
		m_Focus=nHero*10+nSlot;
	}

	public bool IsEmpty()
	{
		if(m_Index<0)	return true;
		return false;
	}

	public bool IsHave(int nHero,int nSlot)
	{
		int nFocus=nHero*10+nSlot;
		if(m_Focus==nFocus)	return true;
		return false;
	}

	public void Remove()
	{
		// Plus and grade keep their old values, so IsEmpty is the check for an empty entry.
		m_Index=-1;
		m_Focus=-1;
		m_WeaponSort=DEF_Balancing_Hero.WEAPON.EMPTY;
		m_WeaponSet=DEF_Balancing_Hero.WEAPON_SET.EMPTY;
	}

	public int Index
	{
		get	{return m_Index;}
	}
	public int Focus
	{
		get	{return m_Focus;}
	}
	public DEF_Balancing_Hero.WEAPON SORT()
	{
		return m_WeaponSort;
	}
	public DEF_Balancing_Hero.WEAPON_SET SET()
	{
		return m_WeaponSet;
	}
	public int PLUS()
	{
		return m_Plus;
	}
	public int GRADE()
	{
		return m_Grade;
	}
}
