/*
 * Pooled arrow that shoots from the bow and flies until it is removed. Init binds the stage, the
 * Rigidbody2D and the SpriteRenderer, and sets which side the arrow belongs to. Init must run
 * before Create, because Create uses the sprite renderer. Create returns false while the arrow is
 * already flying, so a caller can scan a pool for a free arrow. FixedUpdate moves the arrow each
 * physics step, and Remove deactivates it and returns its SORT.
 */
using UnityEngine;

public class HeroArrow : MonoBehaviour {

	bool m_Create = false;
	bool m_Other = false;

	private Vector3 m_TempVec = new Vector3 ();

	private InterfaceFightStage m_PageStage = null;
	private Rigidbody2D m_Rigidbody = null;
	private SpriteRenderer m_UIArrow = null;
	private HeroArrowEffect m_EffectArrow = null;

	public enum SORT
	{
		NORMAL,
		ICE,
		THROUGH
	}
	private SORT m_Sort = 0;

	public Transform m_BowPosition = null;

	//data
	private int	 m_Timer = 0;

	//Set
	public bool Create( int nCount, SORT nSort, int tLevel, Vector3 nAngle )
	{
		if( m_Create == false )
		{
			m_Timer = 0;
			m_Create = true;
			m_Sort = nSort;

			//UI
			if( m_Other == false )
			{
				m_TempVec = nAngle;
				// The player-side arrow is tilted 80 degrees below the given angle, so an nAngle.z
				// of 100 becomes 20.
				m_TempVec.z -= 80;
				transform.eulerAngles = m_TempVec;
			}
			m_TempVec = m_BowPosition.position;
			if( m_Other == false )
			{
				// The spawn point is nudged 0.16 units behind the bow, which is left for the
				// player side and right for the other side.
				m_TempVec.x -= 0.16f;
			}
			else
			{
				m_TempVec.x += 0.16f;
			}
			// When nCount is 1, the arrow is lowered by 0.05 units.
			if( nCount == 1 )
			{
				m_TempVec.y -= 0.05f;
			}
			transform.position = m_TempVec;

			gameObject.SetActive( true );

			int		sprite_index = tLevel;
			// The sprite is chosen by level from the RootSprite component on the "RootInit"
			// object.
			m_UIArrow.sprite = GameObject.Find( "RootInit" ).GetComponent <RootSprite>().getArrow( sprite_index );

			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the arrow's SORT so the caller can tell which kind of arrow was freed.
	/// </summary>
	public SORT Remove()
	{
		m_Timer = 0;
		m_Create = false;
		gameObject.SetActive( false );

		return m_Sort;
	}

	//Get
	public SORT Sort()
	{
		return m_Sort;
	}

	public bool Other()
	{
		return m_Other;
	}

	public void Init( GameObject	nPageStage, bool nOther )
	{
		m_Other = nOther;
		m_Create = false;

		m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();
		m_Rigidbody = transform.GetComponent<Rigidbody2D>();
		m_UIArrow = transform.GetComponent<SpriteRenderer>();
	}
	
	void FixedUpdate()
	{
		if( m_Create == true )
		{
			++m_Timer;

			// Outside PVP, the arrow flies right at 10 units per second and is freed once its
			// local x reaches 1000. In PVP, it is freed when the stage's DamageTarget reports a
			// hit for its side and x position.
			if( m_PageStage.IsPVP() == false )
			{
				m_Rigidbody.velocity = transform.right * 10;
				if( transform.localPosition.x >= 1000 )
				{
					Remove();
				}
			}
			else
			{
				if( m_Other == true )
				{
					m_Rigidbody.velocity = transform.right * -10;
					if( m_PageStage.DamageTarget( true, transform.localPosition.x, -1 ) == true )
					{
						Remove();
					}
				}
				else
				{
					m_Rigidbody.velocity = transform.right * 10;
					if( m_PageStage.DamageTarget( false, transform.localPosition.x, -1 ) == true )
					{
						Remove();
					}
				}
			}
		}
	}
}
