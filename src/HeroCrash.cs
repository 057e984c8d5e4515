/*
 * Hero hit box. Monster arrows and monsters that touch it reduce the shared HERO_HP and play the
 * damage animation. HP at or below zero is clamped to zero and ends the game.
 */
using UnityEngine;

public class HeroCrash : MonoBehaviour {

	private HeroSpine m_HeroSpine = null;
	private InterfaceFightStage m_PageStage = null;

	public void Init( HeroSpine	nHeroSpine, GameObject	nPageStage )
	{
		m_HeroSpine = nHeroSpine;

		m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();
	}

	void OnTriggerEnter2D( Collider2D other )
	{
		if( other.gameObject.tag.Equals( "monster_arrow" ) == true )
		{
			long	damge = other.GetComponent<MonsterArrow>().Remove();
			// While hero 3 is in play, its star level cuts arrow damage. At 4 or more stars 100
			// becomes 80, and at 3 stars 100 becomes 90.
			if( m_PageStage.IsPlayHero( 3, false ) > 0 )
			{
				if( DEF_Balancing_Hero.getHero( 3, false ).STAR >= 4 )
				{
					damge = ( long )( damge * 0.8f );
				}
				else if( DEF_Balancing_Hero.getHero( 3, false ).STAR >= 3 )
				{
					damge = ( long )( damge * 0.9f );
				}
			}
			DEF_Balancing.HERO_HP -= damge;

			m_HeroSpine.Damage();
		}
		else if( other.gameObject.tag.Equals( "monster" ) == true )
		{
			long	damge = other.GetComponent<Monster>().Remove( true );
			DEF_Balancing.HERO_HP -= damge;

			m_HeroSpine.Damage();

			// A monster that collides counts as removed. Reaching MONSTER_MAX clears the stage
			// unless hero mode is on.
			++page_stage.REMOVE_COUNT;
			if( page_stage.REMOVE_COUNT >= page_stage.MONSTER_MAX )
			{
				if( page_stage.IsHeroMODE == false )
				{
					m_PageStage.Clear();
				}
			}
		}

		if( DEF_Balancing.HERO_HP <= 0 )
		{
			DEF_Balancing.HERO_HP = 0;
			m_HeroSpine.GameOver( false );
		}
	}
}
