/*
 * Holds sprite arrays filled in the inspector and returns one by index; effect_getitem uses
 * getItemWeapon for weapon pickups.
 */
using UnityEngine;

public class RootSprite : MonoBehaviour 
{
	public Sprite[] m_Arrow = new Sprite[100];
	public Sprite[] m_TeamArrow = new Sprite[100];
	public Sprite[] m_Monster = new Sprite[100];
	public Sprite[] m_GetWeapon = new Sprite[6];
	public Sprite[] m_MonsterCastle = new Sprite[4];

	/// <summary>
	/// There is no bounds check, so an index outside the array throws IndexOutOfRangeException, and
	/// an unassigned slot returns null.
	/// </summary>
	public Sprite getArrow(int nIndex)
	{
		return m_Arrow[nIndex];
	}

	public Sprite getHeroTeamArrow(int nIndex)
	{
		return m_TeamArrow[nIndex];
	}

	public Sprite getMonster(int nIndex)
	{
		return m_Monster[nIndex];
	}

	public Sprite getItemWeapon(int nWeapon)
	{
		return m_GetWeapon[nWeapon];
	}

	public Sprite getMonsterCastle(int nWeapon)
	{
		return m_MonsterCastle[nWeapon];
	}

}
