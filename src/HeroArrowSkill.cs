/*
 * Skill arrow that carries a HeroArrowEffect child and expires after a fixed number of physics
 * steps instead of on a hit. Init finds the "crash" and "HeroArrowEffect" children. Create aims
 * and places the arrow at the bow, starts the effect and activates the arrow. Remove deactivates
 * the arrow and destroys the effect clone.
 */
using UnityEngine;

public class HeroArrowSkill : MonoBehaviour {

	bool m_Create = false;

	private InterfaceFightStage m_PageStage = null;
	private Rigidbody2D m_Rigidbody = null;
	private HeroArrowSkillCrash m_Crash = null;
	private SpriteRenderer m_UIArrow = null;
	private HeroArrowEffect m_EffectArrow = null;

	public Transform		m_BowPosition = null;

	//data
	private bool			m_Other = false;
	private int				m_Timer = 0;

	//Set
	public bool Create( int nLevel )
	{
		if( m_Create == false )
		{
			m_Timer = 0;
			m_Create = true;

			//UI
			if( m_Other == false )
			{
				Vector3		tempVec = m_BowPosition.eulerAngles;
				// Only the player-side arrow is tilted 30 degrees below the bow's angle.
				tempVec.z -= 30; 
				transform.eulerAngles = tempVec;

			}
			transform.position = m_BowPosition.position;

			m_UIArrow.sprite = GameObject.Find( "RootInit" ).GetComponent <RootSprite>().getArrow( nLevel );

			//Effect
			m_EffectArrow.Create( transform.eulerAngles, m_Other );


			gameObject.SetActive( true );

			return true;
		}
		
		return false;
	}

	public void Remove()
	{
		m_Timer = 0;
		m_Create = false;
		gameObject.SetActive( false );

		m_EffectArrow.Remove();
	}

	public void Init( GameObject	nPageStage, bool nOther  )
	{
		m_Other = nOther;

		m_Create = false;

		m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();
		m_Rigidbody = transform.GetComponent<Rigidbody2D>();
		m_Crash = transform.Find( "crash" ).GetComponent<HeroArrowSkillCrash>();
		m_UIArrow = transform.GetComponent<SpriteRenderer>();


		m_EffectArrow = transform.Find( "HeroArrowEffect" ).GetComponent<HeroArrowEffect>();
	}
	
	void FixedUpdate()
	{
		if( m_Create == true )
		{
			++m_Timer;

			// The other side's arrow flies left and the player's flies right.
			if( m_Other == true )
			{
				m_Rigidbody.velocity = transform.right * -10;
			}
			else
			{
				m_Rigidbody.velocity = transform.right * 10;
			}

			// The arrow is removed on step 51. At Unity's default fixed timestep of 0.02 s, that
			// is about one second.
			if( m_Timer > 50 )
			{
				Remove();
			}
		}
	}
}
