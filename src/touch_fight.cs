/*
 * Turns touch and drag input into the hero's aim angle and fires arrows on a timed cadence while
 * touch or auto mode is active. Init must run before FixedUpdate, because both use the stage and
 * hero it looks up. Ring settings adjust the firing speed and the arrow types.
 */
using UnityEngine;


public class touch_fight : MonoBehaviour {

	static public long gTouchTime = 0;

	public bool m_Auto = false;


	InterfaceFightStage	m_PageStage = null;
	HeroSpine			m_HeroSpine = null;

	UILabel				m_UIDebug;





	/// <summary>
	/// Together with m_Auto, this decides whether MakeArrow fires at all.
	/// </summary>
	bool m_Touch = false;

	float m_Frame = 0f;
	/// <summary>
	/// Counts cooldown expiries. Firing happens only on every anCount-th one.
	/// </summary>
	int   m_20Frame = 0;

	/// <summary>
	/// Fires one normal arrow immediately and restarts the shot counter.
	/// </summary>
	public void AutoStart()
	{
		m_Auto = true;
		m_20Frame = 0;
		m_PageStage.MakeArrow( 0, HeroArrow.SORT.NORMAL );

	}


	public void AutoEnd()
	{
		m_Auto = false;
		m_20Frame = 0;

	}

	public bool IsAuto()
	{
		return m_Auto;
	}


	void OnPress (bool isDown) {

		if( isDown )
		{
			SetHeroAngle();

		}
		else
		{

		}

	}


	void OnRelease () {

	}

	void OnDragStart()
	{
		SetHeroAngle();
	}


	void OnDrag( Vector2 nPos )
	{
		SetHeroAngle();
	}

	void OnDragEnd()
	{
		SetHeroAngle();
	}

	/// <summary>
	/// Maps the world y of the touch to an angle. For y=0.5 the offset is 10 and the angle is 91.
	/// For y=2 the offset is 40, clamped to 20, giving 101. The angle range is 61–101.
	/// </summary>
	void SetHeroAngle()
	{
		float anAngleAdd = 0;


		Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);

		float fAngle = pos.y + anAngleAdd;

		fAngle *= 20f;



		fAngle = fAngle < -20f ? -20f : fAngle;
		fAngle = fAngle >  20f ?  20f : fAngle;


		m_HeroSpine.SetAngle( 81f + fAngle ); 

	}


	public void Init( GameObject nStage )
	{

		m_PageStage = nStage.GetComponent<InterfaceFightStage> ();

		m_HeroSpine = nStage.transform.Find ("HeroSpine").GetComponent<HeroSpine> ();
		m_HeroSpine.Init (nStage, false);


		m_UIDebug = transform.Find ("debug").GetComponent<UILabel> ();

	}

	/// <summary>
	/// Nothing fires once the stage reports game over.
	/// </summary>
	void FixedUpdate () {




		if( m_PageStage.CheckGameOver() )
			return;

		MakeArrow ();




	}



	void MakeArrow(){

		if( m_Touch == false && m_Auto == false )
			return;

		long speed = DEF_Balancing_Weapon.STATE_SPD (DEF_Balancing_Weapon.GetListWeapon( DEF_Balancing_Weapon.WEAPON.BOW)[0]);

		speed = DEF_Balancing_Weapon.SetHeroState ( RootGlobal.LABEL.STATE_SPD, speed );

		// Only the last digit of speed shortens the cooldown. For speed 23: 0.05 - 0.0015 = 0.0485
		// s.
		float anCoolTime = 0.05f - 0.0005f * (speed % 10);


		float time = Time.deltaTime;

		long value = DEF_Balancing_Ring.getValueFromSetting (RootGlobal.RING.SPD);

		// A positive ring value scales elapsed time by (value+1000)/1000. For value 200, time runs
		// 1.2×.
		if (value > 0) {
			time *= value + 1000;
			time /= 1000;
		}

		m_Frame += time;



		if( m_Frame > anCoolTime )
		{
			// The remainder is kept, but at most one tick happens per FixedUpdate.
			m_Frame -= anCoolTime;

			m_20Frame++;

			// Integer division: speed 23 gives a shot every 3rd tick. Speed 50 or more gives 0 or
			// less, which is forced to 1 so the modulo never divides by zero.
			long anCount = 5 - (speed / 10);

			anCount = anCount <= 0 ? 1 : anCount;

			if( m_20Frame % anCount == 0 ) 
			{




				HeroArrow.SORT anSort = HeroArrow.SORT.NORMAL;


				value = DEF_Balancing_Ring.getValueFromSetting (RootGlobal.RING.ICE_ARROW);

				// Random.Range(0,10000)%1000 yields 0–999, so the ring value acts as a per-mille
				// chance. Ice also needs REMOVE_COUNT below 10.
				if (value > Random.Range(0, 10000) % 1000 && page_stage.REMOVE_COUNT < 10) {
					anSort = HeroArrow.SORT.ICE;
				}




				value = DEF_Balancing_Ring.getValueFromSetting (RootGlobal.RING.THROUGH);



				// Checked after ice, so a through roll overrides an ice roll.
				if (value > Random.Range (0, 10000) % 1000) {
					anSort = HeroArrow.SORT.THROUGH;

				}

				value = DEF_Balancing_Ring.getValueFromSetting (RootGlobal.RING.X2_ARROW);


				// On success, an extra arrow is created with first argument 1, before the regular
				// one with 0.
				if (value > Random.Range (0, 10000) % 1000) {
					m_PageStage.MakeArrow (1, anSort);
				} 


				m_PageStage.MakeArrow( 0, anSort );



			}



		}




	}





}
