/*
 * Trigger collider that deals normal arrow damage to every object tagged "monster" that enters it.
 */
using UnityEngine;

public class HeroArrowSkillCrash : MonoBehaviour {

	float			m_CheckX = -1000;

	public void Reset()
	{
		m_CheckX = -1000;
	}

	public void Init()
	{
	}

	void OnTriggerEnter2D( Collider2D other )
	{
		if( other.gameObject.tag.Equals( "monster" ) == true )
		{
			float		monsterX = other.transform.localPosition.x;
			
			other.GetComponent<Monster>().DamageByArrow( true, true, HeroArrow.SORT.NORMAL );
		}
	}
}
