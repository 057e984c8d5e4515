/*
 * Forwards trigger hits from a monster's head or body collider. A hero arrow is removed first and
 * its sort sent as a head or body hit; a team arrow goes to CrashTeamArrow with the monster
 * object.
 */
using UnityEngine;

public class MonsterCrash : MonoBehaviour
{
	Monster m_Monster;
	HeroTeamArrow m_HeroTeamArrow;

	public void Init(Monster nMonster)
	{
		m_Monster = nMonster;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals("arrow"))
		{
			HeroArrow.SORT nHeroArrowSort = other.GetComponentInParent<HeroArrow>().Remove();
			if (gameObject.tag.Equals("head"))
			{
				m_Monster.DamageByArrow(true, false, nHeroArrowSort);
			}
			else
			{
				m_Monster.DamageByArrow(false, false, nHeroArrowSort);
			}
		}
		else if (other.gameObject.tag.Equals("team_arrow"))
		{
			m_HeroTeamArrow = other.GetComponentInParent<HeroTeamArrow>();
			DEF_Balancing.CrashTeamArrow(m_HeroTeamArrow, m_Monster.gameObject);
		}
	}
}
