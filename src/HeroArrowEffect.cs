/*
 * Spawns a visual projectile from the projectiles list at spawnPosition and launches it sideways
 * according to the side. Remove tears down the clone that Create spawned, so Create must run
 * first.
 */
using UnityEngine;

public class HeroArrowEffect : MonoBehaviour {

	public GameObject[]	projectiles;
	public Transform	spawnPosition;
	[HideInInspector]
	public int 			currentProjectile;
	
	private GameObject	m_Effect=null;
	public float 		speed = 1000.0f;

	private Vector3		m_TempVec = new Vector3();
	
	//Set
	public void Create( Vector3 nAngle, bool nOther )
	{
		// The template is switched on only for the Instantiate call, so the clone starts active
		// while the template stays inactive.
		projectiles[currentProjectile].gameObject.SetActive( true );
		spawnPosition.transform.eulerAngles = nAngle;
		m_Effect = ( GameObject )Instantiate( projectiles[currentProjectile], spawnPosition.position, Quaternion.identity );
		projectiles[currentProjectile].gameObject.SetActive( false );
		m_Effect.GetComponent<Rigidbody>().AddForce( m_Effect.transform.forward * speed );

		m_TempVec.Set( 1.0f, 1.0f, 0.0f );
		if( nOther == true )
		{
			// The other side fires left and the player side fires right, both at 10 units per
			// second, with a fixed forward z speed of 30.
			m_TempVec = spawnPosition.right * -10;
		}
		else
		{
			m_TempVec = spawnPosition.right * 10;
		}
		m_TempVec.z = 30.0f;
		m_Effect.GetComponent<Rigidbody>().velocity = m_TempVec;
	}

	public void Remove()
	{
		m_Effect.GetComponent<MissailEffectScript>().Remove();
		Destroy( m_Effect.gameObject );
	}
}
