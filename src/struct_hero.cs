/*
 * Holds one hero's level, plus, star count and the weapon kind for each slot, and derives progress
 * ratios from tables indexed by star count.
 */
using UnityEngine;

public class struct_hero
{
	private int m_Index;
	private int m_Level;
	private int m_PLUS;
	private int m_Star;
	private DEF_Balancing_Hero.WEAPON[] m_WeaponSort;

	public struct_hero()
	{
	}

	public void Init(int nIndex,int nLevel,int nPlus,int nStar,DEF_Balancing_Hero.WEAPON[] nWeaponSort)
	{
		m_Index=nIndex;
		m_Level=nLevel;
		m_PLUS=nPlus;
		m_Star=nStar;
		m_WeaponSort=nWeaponSort;
	}

	public int LEVEL
	{
		set	{m_Level=value;}
		get	{return m_Level;}
	}

	public int PLUS
	{
		set	{m_PLUS=value;}
		get	{return m_PLUS;}
	}

	public int STAR
	{
		set	{m_Star=value;}
		get	{return m_Star;}
	}

	/// <summary>
	/// Level divided by the LEVEL_BOUNCE entry for the star count, with stars above 5 clamped to 5;
	/// for example, level 10 against an entry of 20 gives 0.5.
	/// </summary>
	public float LEVEL_GAGE
	{
		get
		{
		int		nStar=STAR;
		if(STAR>5)	nStar=5;

		float	fGage=(float)LEVEL;
				fGage/=DEF_Balancing_Hero.LEVEL_BOUNCE[nStar];

		return fGage;
		}
	}

	public float PLUS_GAGE
	{
		get
		{
		int		nStar=STAR;
		if(STAR>5)	nStar=5;

		float	fGage=(float)PLUS;
				fGage/=DEF_Balancing_Hero.PLUS_BOUNCE[nStar];

		return fGage;
		}
	}

	/// <summary>
	/// The same ratio taken from LEVEL-1, so level 1 gives 0.
	/// </summary>
	public float LEVEL_GAGE_EFFECT
	{
		get
		{
		int		nStar=STAR;
		if(STAR>5)	nStar=5;

		float	fGage=(float)LEVEL-1;
				fGage/=DEF_Balancing_Hero.LEVEL_BOUNCE[nStar];

		return fGage;
		}
	}

	public float PLUS_GAGE_EFFECT
	{
		get
		{
		int		nStar=STAR;
		if(STAR>5)	nStar=5;

		float	fGage=(float)PLUS-1;
				fGage/=DEF_Balancing_Hero.PLUS_BOUNCE[nStar];

		return fGage;
		}
	}

	/// <summary>
	/// Indexes the array passed to Init, so it throws before Init or when the slot is outside that
	/// array.
	/// </summary>
	public DEF_Balancing_Hero.WEAPON WeaponSort(int nSlot)
	{
		return m_WeaponSort[nSlot];
	}
}
