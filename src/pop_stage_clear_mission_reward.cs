/*
 * Runs the reward reveal after a mission dungeon clear. Init caches the child widgets, and it must
 * run before anything else because it is the only place they are assigned. Open, or a paid
 * OnClick_More, restarts the step counter in m_Timer. FixedUpdate then shakes a closed box and, at
 * a fixed step, rolls and grants a ring, a hero weapon or a cash fallback, saves at once and fills
 * the item widgets. OnClick_OK hides the popup and hands control back to the owning
 * pop_stage_clear.
 */
using UnityEngine;

public class pop_stage_clear_mission_reward : MonoBehaviour {
	/// <summary>
	/// Counts paid retries made through OnClick_More; Open resets it to zero.
	/// </summary>
	private	int					m_Try;

	private	pop_motion			m_UIPOP;
	public	pop_alert			m_POPAlert;

	private	UISprite			m_UIBox;

	private	UISprite			m_UIIcon;
	private	pop_motion			m_UIIconMotion;
	private	UISprite			m_UIIconGrade;
	private	UILabel				m_UIName;
	private	UILabel				m_UIText;
	private	UISprite			m_UIButtonMore;
	private	UILabel				m_UITileRing;
	private	UILabel				m_UITileWeapon;
	private	UISprite			m_UICash;

	private	pop_stage_clear		m_POPClear;

	private	Vector3				m_TempVec		= new Vector3();
	/// <summary>
	/// Step counter for FixedUpdate; zero means idle, and Open and OnClick_More set it to 1 to
	/// start the sequence.
	/// </summary>
	private int					m_Timer;
	private float				m_Frame;

	public	void Open() {
		m_Try = 0;
		m_Timer = 1;
		m_Frame = 0;

		m_UIPOP.Play();

		m_UIBox.gameObject.SetActive( true );
		m_UIIcon.gameObject.SetActive( false );
	}

	public	void OnClick_OK() {
		gameObject.SetActive( false );

		m_POPClear.OnClick_GoMain();
	}


	public	void OnClick_More() {
		// A retry costs 300 cash; with less, only the shortage alert opens and the reveal is not
		// restarted.
		if( DEF.Cash >= 300 ) {
			DEF.UseCash( -300 );

			m_Try ++;
			m_Timer = 1;
			m_Frame = 0;
											
			m_UIPOP.Play();
				
			m_UIBox.gameObject.SetActive( true );
			m_UIIcon.gameObject.SetActive( false );
		}
		else {
			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_LESS_CASH ) );
		}
	}

	/// <summary>
	/// Looks up the widgets by child name; grade, name, text, button, cash and both titles are
	/// children of "item", so a missing child throws here.
	/// </summary>
	public	void Init( pop_stage_clear nPOPClear ) {
		m_POPClear = nPOPClear;

		m_UIPOP = transform.GetComponent<pop_motion>();

		m_UIBox = transform.Find( "box" ).GetComponent<UISprite>();
		
		m_UIIconMotion = transform.Find( "item" ).GetComponent<pop_motion>();
		m_UIIcon = transform.Find( "item" ).GetComponent<UISprite>();
		m_UIIconGrade = m_UIIcon.transform.Find( "grade" ).GetComponent<UISprite>();
		m_UIName = m_UIIcon.transform.Find( "name" ).GetComponent<UILabel>();
		m_UIText = m_UIIcon.transform.Find( "text" ).GetComponent<UILabel>();
		m_UIButtonMore = m_UIIcon.transform.Find( "button_more" ).GetComponent<UISprite>();
		m_UICash = m_UIIcon.transform.Find( "cash" ).GetComponent<UISprite>();

		m_UITileRing = m_UIIcon.transform.Find( "title_ring" ).GetComponent<UILabel>();
		m_UITileWeapon = m_UIIcon.transform.Find( "title_weapon" ).GetComponent<UILabel>();
	}

	void FixedUpdate() {
		// Once started, the counter keeps rising every fixed step; after step 40 no branch
		// matches, so each start reveals only once.
		if( m_Timer > 0 ) {
			m_Timer ++;

			// Steps 11 to 39 jitter the box x to -2 on even steps and 2 on odd steps, 29 steps of
			// shake.
			if( m_Timer < 40 && m_Timer > 10 ) {
				m_TempVec = m_UIBox.transform.localPosition;
				if( m_Timer %2 == 0 ) {
					m_TempVec.x = -2;
				}
				else {
					m_TempVec.x = 2;
				}
				m_UIBox.transform.localPosition = m_TempVec;
			}
			else if( m_Timer == 40 ) {
				m_UIBox.gameObject.SetActive( false );
				m_UIIcon.gameObject.SetActive( true );

				m_UITileRing.gameObject.SetActive( false );
				m_UITileWeapon.gameObject.SetActive( false );
				m_UICash.gameObject.SetActive( false );


				m_UIIcon.spriteName = string.Empty;
				m_UIIcon.MakePixelPerfect();
				m_UIIconGrade.spriteName = "grade_1";
				m_UIName.text = string.Empty;
				m_UIText.text = string.Empty;

				int		nLevel		= DEF.gMissionDungeonLevelFocus;
				// Only the reward-band lookup uses the level capped at 3; the grade rolls below
				// read the uncapped focus level.
				nLevel = nLevel > 3 ? 3 : nLevel;
				bool	nHitCash	= true;
				// Roll of 0..99 whose value picks the band, with p the mission weapon percent:
				// below p gives a ring, p to 2p-1 a weapon, anything else cash. With p = 20, a
				// roll of 7 gives a ring, 25 a weapon and 60 cash.
				int		nPercent	= Random.Range( 0, 10000 ) %100;

				DEF.gMissionDungeonPlay ++;
				// On the first and third plays the roll is forced to p, which fails the ring test
				// and, when p is positive, lands in the weapon band.
				if( DEF.gMissionDungeonPlay == 1 || DEF.gMissionDungeonPlay == 3 ) {
					nPercent	= DEF_Balancing.getMissionWeaponPercent( nLevel );
				}	


				if( nPercent < DEF_Balancing.getMissionWeaponPercent( nLevel ) ) {
					nHitCash	= false;

					int nSort = Random.Range( 0, 1000 ) %DEF_Balancing_Ring.RING_SORT_COUNT;
					nSort = DEF_Balancing_Ring.BlockRing( nSort );
					int nInitGrade = 0;
					int nSuccGrade = 0;

					// Grade roll of 0..999 where a higher focus level widens the grade-1 window:
					// focus 4 gives grade 1 only for 0..4 (0.5%), focus 7 for 0..19 (2%).
					nPercent = Random.Range( 0, 10000 ) %1000;

					if( nPercent < 5 && DEF.gMissionDungeonLevelFocus >= 4 ) {
						nSuccGrade = 1;
					}
					else if( nPercent < 10 && DEF.gMissionDungeonLevelFocus >= 5 ) {
						nSuccGrade = 1;
					}
					else if( nPercent < 15 && DEF.gMissionDungeonLevelFocus >= 6 ) {
						nSuccGrade = 1;
					}
					else if( nPercent < 20 && DEF.gMissionDungeonLevelFocus >= 7 ) {
						nSuccGrade = 1;
					}
					else if( nPercent < 5 && DEF.gMissionDungeonLevelFocus >= 8 ) {
						nSuccGrade = 2;
					}
					else if( nPercent < 10 && DEF.gMissionDungeonLevelFocus >= 9 ) {
						nSuccGrade = 2;
					}			

					// Packs the ring id as thousands = grade + 1, hundreds = initial grade,
					// remainder = sort; grade 1 with sort 7 gives 2007.
					nSuccGrade = (nSuccGrade +1) * 1000;
					nInitGrade *= 100;

					int nResult = nSuccGrade + nInitGrade + nSort;

					// A negative result means the ring was not added, so the popup falls back to
					// cash.
					if( DEF_Balancing_Ring.ListRingAdd( nResult ) >= 0 ) {
						DEF.SAVE();
						DEF.SAVE_NOW();					
						
						
						m_UITileRing.gameObject.SetActive( true );
						m_UIIcon.gameObject.SetActive( true );
						m_UIName.gameObject.SetActive( true );
						m_UIText.gameObject.SetActive( true );


						m_UIIcon.spriteName = DEF_Balancing_Ring.getIconSprite( nResult );
						m_UIIcon.MakePixelPerfect();
						m_UIIconGrade.spriteName = DEF_Balancing_Ring.getIconBackSprite( nResult );
						m_UIName.text = DEF_Balancing_Ring.getName( nResult, 1 );
						m_UIText.text = DEF_Balancing_Ring.getText( nResult );
					
					}
					else {
						nHitCash = true;
					}


				}
				else if( nPercent < DEF_Balancing.getMissionWeaponPercent( nLevel ) *2 ) {
					nHitCash	= false;

					DEF_Balancing_Hero.WEAPON			nWeapon		= DEF_Balancing_Hero.WEAPON.CRT;
					// Roll of 0..99 picks the weapon: 0-1 SPD, 2-3 ENERGY, 4-9 HP, 10-39 PUSH,
					// 40-59 ATT, 60-99 CRT.
					nPercent = Random.Range( 0, 1000 ) %100;
					if( nPercent < 2 ) {
						nWeapon = DEF_Balancing_Hero.WEAPON.SPD;
					}
					else if( nPercent < 4 ) {
						nWeapon = DEF_Balancing_Hero.WEAPON.ENERGY;
					}
					else if( nPercent < 10 ) {
						nWeapon = DEF_Balancing_Hero.WEAPON.HP;
					}
					else if( nPercent < 40 ) {
						nWeapon = DEF_Balancing_Hero.WEAPON.PUSH;
					}
					else if( nPercent < 60 ) {
						nWeapon = DEF_Balancing_Hero.WEAPON.ATT;
					}
					else {
						nWeapon = DEF_Balancing_Hero.WEAPON.CRT;
					}

					DEF_Balancing_Hero.WEAPON_SET		nSet		= DEF_Balancing_Hero.WEAPON_SET.SET1;
					// The set reuses the same roll, so SET2 (60-95) and SET3 (96-99) only ever
					// come with CRT.
					if( nPercent < 60 ) {
						nSet = DEF_Balancing_Hero.WEAPON_SET.SET1;
					}
					else if( nPercent < 96 ) {
						nSet = DEF_Balancing_Hero.WEAPON_SET.SET2;
					}
					else {
						nSet = DEF_Balancing_Hero.WEAPON_SET.SET3;
					}

					nPercent = Random.Range( 0, 10000 ) %1000;
					int	nNowGrade	= 0;
					if( nPercent < 5  && DEF.gMissionDungeonLevelFocus >= 4 ) {
						nNowGrade = 1;
					}
					else if( nPercent < 10 && DEF.gMissionDungeonLevelFocus >= 5 ) {
						nNowGrade = 1;
					}
					else if( nPercent < 15 && DEF.gMissionDungeonLevelFocus >= 6 ) {
						nNowGrade = 1;
					}
					else if( nPercent < 20 && DEF.gMissionDungeonLevelFocus >= 7 ) {
						nNowGrade = 1;
					}
					else if( nPercent < 5 && DEF.gMissionDungeonLevelFocus >= 8 ) {
						nNowGrade = 2;
					}
					else if( nPercent < 10 && DEF.gMissionDungeonLevelFocus >= 9 ) {
						nNowGrade = 2;
					}

					struct_hero_weapon	TheWeapon	= DEF_Balancing_Hero.ADD_HeroWeapon( nWeapon, nSet, nNowGrade, 0 );
					if( TheWeapon != null ) {
						DEF.SAVE();
						DEF.SAVE_NOW();
						
						m_UITileWeapon.gameObject.SetActive( true );
						m_UIIcon.gameObject.SetActive( true );
						m_UIName.gameObject.SetActive( true );
						m_UIText.gameObject.SetActive( true );
						
						
						m_UIIcon.spriteName = DEF_Balancing_Hero.getHeroWeaponIconSprite( TheWeapon );
						m_UIIcon.MakePixelPerfect();
						m_UIIconGrade.spriteName = DEF_Balancing_Hero.getHeroWeaponIconBackSprite( TheWeapon );
						m_UIName.text = DEF_Balancing_Hero.getName( TheWeapon, 1 );
						m_UIText.text = DEF_Balancing_Hero.getText( TheWeapon, 1 );
					}
					else {
						nHitCash = true;
					}
				}

				// Cash path, also reached when a grant returned no item: blanks the item widgets,
				// shows the cash sprite and passes 10 to UseCash.
				if( nHitCash ) {
					m_UIIcon.spriteName = string.Empty;
					m_UIIconGrade.spriteName = "grade_1";
					m_UIName.text = string.Empty;
					m_UIText.text = string.Empty;
					
					m_UICash.gameObject.SetActive( true );
					DEF.UseCash( 10 );
				}
					
				m_UIIconMotion.Play();
				
				if( m_Try > 0 ) {
					m_UIButtonMore.gameObject.SetActive( false );
				}
				else {
					m_UIButtonMore.gameObject.SetActive( false );
				}
			}	
		}
	}
}
