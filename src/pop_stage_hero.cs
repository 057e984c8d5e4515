/*
 * Drives one side's in-stage hero summon panel. Init builds six icons in a full list and six in a
 * mini list, and InitStartStage resets energy and per-slot counts at stage start. FixedUpdate
 * eases the shown energy toward the real value and, when auto play applies, lets icons try to
 * summon. CallHero spends energy and asks the stage to create a hero while its slot is under the
 * cap; AddHeroCount and RemoveHero keep the per-slot counts and icon labels in step. m_Other marks
 * the opponent's panel, which reads the opponent's starting list and auto type.
 */
using UnityEngine;

public class pop_stage_hero : MonoBehaviour {
	private		int						m_AutoType;

	private		int						m_Energy;
	/// <summary>
	/// Energy value currently displayed; FixedUpdate moves it toward m_Energy by m_ShowEnergyGab
	/// each step.
	/// </summary>
	private		int						m_ShowEnergy;
	private		int						m_ShowEnergyGab;

	private		InterfaceFightStage		m_PageStage;

	private		UILabel					m_UIEnergy;

	private		pop_motion				m_UIList;
	private		UIGrid					m_UIGridList;

	private		pop_motion				m_UIListMini;
	private		UIGrid					m_UIGridListMini;

	private		icon_hero_stage[]		m_UIListIcon		= new icon_hero_stage[6];
	private		icon_hero_stage[]		m_UIListMiniIcon	= new icon_hero_stage[6];

	/// <summary>
	/// Live heroes per starting slot, indexed like the starting lists and both icon arrays.
	/// </summary>
	private		int[]					m_HeroCount			= new int[6];

	private		bool					m_Other;

	private		float					m_AutoFrame;

	public	void InitStartStage( bool	nMissionDungeon ) {
		gameObject.SetActive( true );

		// Mission dungeons start with 300 energy and other modes with 0; the shown value is set
		// after the property, so the label snaps instead of animating.
		if( nMissionDungeon ) {
			Energy = 300;
			m_ShowEnergy = 300;
		}
		else {
			Energy = 0;
			m_ShowEnergy = 0;
		}

		for( int i=0; i<m_HeroCount.Length; i++ ) {
			m_HeroCount[ i ] = 0;
		}

		m_AutoType = DEF.gAutoType;
		if( m_Other ) {
			m_AutoType = pop_pvp.gOtherAutoType;
		}

		OpenList();
	}

	public	void OpenList() {
		// PVP shows the list at once; other modes play its opening motion.
		if( m_PageStage.IsPVP() ) {
			m_UIList.gameObject.SetActive( true );
		}
		else {
			m_UIList.Play();
		}
		m_UIListMini.gameObject.SetActive( false );

		for( int i=0; i<m_UIListIcon.Length; i++ ) {
			m_UIListIcon[ i ].Refersh( m_Other );
		}
	}

	public void OpenListMini() {
		m_UIListMini.Play();
		m_UIList.gameObject.SetActive( false );

		for( int i=0; i<m_UIListIcon.Length; i++ ) {
			m_UIListMiniIcon[ i ].Refersh( m_Other );
		}
	}

	public	void OnClick_CloseList() {
		m_UIList.gameObject.SetActive( false );

		OpenListMini();
	}

	public int Energy {
		get {
			return m_Energy;
		}
		set {
			m_Energy = value;
			// The step is a quarter of the gap, but at least 1 in the gap's direction. From 0
			// shown to 100 it moves 25 a step, from 0 to 3 it moves 1 a step, and from 100 down to
			// 60 it moves -10.
			m_ShowEnergyGab = (Energy - m_ShowEnergy ) / 4;
			if( Energy > m_ShowEnergy ) {
				m_ShowEnergyGab = m_ShowEnergyGab == 0 ? 1 : m_ShowEnergyGab;
			}
			else {
				m_ShowEnergyGab = m_ShowEnergyGab == 0 ? - 1 : m_ShowEnergyGab;
			}
		}
	}

	public	void GetEnergyFromField( bool nDie ) {
		if( nDie ) {
			// A dying field object gives twice the base gain; the total is then capped at the
			// stage maximum, and that assignment recomputes the display step.
			Energy += DEF_Balancing_Hero.getEnergyFromStage() *2;
		}
		else {
			Energy += DEF_Balancing_Hero.getEnergyFromStage();
		}
		int nEnergyMax = DEF_Balancing_Hero.getEnergyMaxFromStage();
		Energy = Energy > nEnergyMax ? nEnergyMax : Energy;
	}

	public	void GetEnergyFromMonster( bool nDie ) {
		if( nDie ) {
			// Monster kills give five times the base and hits give 1.5 times, truncated; a base of
			// 5 gives 25 or 7.
			Energy += DEF_Balancing_Hero.getEnergyFromStage() *5;
		}
		else {
			Energy += (int)(DEF_Balancing_Hero.getEnergyFromStage() *1.5f);
		}
		int nEnergyMax = DEF_Balancing_Hero.getEnergyMaxFromStage();
		Energy = Energy > nEnergyMax ? nEnergyMax : Energy;
	}

	public	int getHeroCount( int nStartingListIndex ) {
		return m_HeroCount[ nStartingListIndex ];
	}

	public	void AddHeroCount( int nStartingListIndex ) {
		m_HeroCount[ nStartingListIndex ] ++;
		m_UIListIcon[ nStartingListIndex ].RefreshCount();
		m_UIListMiniIcon[ nStartingListIndex ].RefreshCount();
	}
	public void RemoveHeroCount( int nStartingListIndex ) {
		m_HeroCount[ nStartingListIndex ] --;
		// Clamped so that extra removals never drive a count below zero.
		m_HeroCount[ nStartingListIndex ] = m_HeroCount[ nStartingListIndex ] < 0 ? 0 : m_HeroCount[ nStartingListIndex ];
	}

	public	bool CallHero( int nStartingListIndex, int nHero, int nNeedEnergy ) {
		int		nMaxCount	= DEF_Balancing_Hero.MAX_COUNT( nHero, m_Other );

		// The slot's cap is the only test here; energy is subtracted, but m_HeroCount is left
		// unchanged by this method.
		if( m_HeroCount[ nStartingListIndex ] < nMaxCount ) {
			Energy -= nNeedEnergy;

			m_PageStage.CreateTeamHero( nStartingListIndex, nHero, m_Other );
			
			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds the first slot holding this hero in the starting list this side uses (mission dungeon,
	/// opponent or player), lowers its count and refreshes both icons; returns false if no slot
	/// holds the hero.
	/// </summary>
	public	bool RemoveHero( int nHero ) {
		if( page_stage.gModeMissionDungeon ) {
			for( int i=0; i<DEF.gModeMissionDungeonStarting.Length; i++ ) {
				if( DEF.gModeMissionDungeonStarting[ i ] ==	nHero ) {
					RemoveHeroCount( i );
					m_UIListIcon[ i ].RefreshCount();
					m_UIListMiniIcon[ i ].RefreshCount();

					return true;
				}
			}
		}
		else if( m_Other ) {
			for( int i=0; i<pop_pvp.gOtherHeroStarting.Length; i++ ) {
				if( pop_pvp.gOtherHeroStarting[ i ] ==	nHero ) {
					RemoveHeroCount( i );
					m_UIListIcon[ i ].RefreshCount();
					m_UIListMiniIcon[ i ].RefreshCount();
					
					return true;
				}
			}
		}
		else {
			for( int i=0; i<DEF.gHeroStartingList.Length; i++ ) {
				if( DEF.gHeroStartingList[ i ] ==	nHero ) {
					RemoveHeroCount( i );
					m_UIListIcon[ i ].RefreshCount();
					m_UIListMiniIcon[ i ].RefreshCount();

					return true;
				}
			}
		}

		return false;
	}

	public	bool IsPVP() {
		return m_PageStage.IsPVP();
	}

	public	void Init( GameObject nPageStage, bool		nOther ) {
		m_Other = nOther;

		m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();

		m_UIEnergy = transform.Find( "energy" ).GetComponent<UILabel>();

		m_UIList = transform.Find( "list_hero" ).GetComponent<pop_motion>();
		m_UIGridList = m_UIList.transform.Find( "Grid" ).GetComponent<UIGrid>();
		icon_hero_stage	TempGrid	= m_UIGridList.transform.Find( "icon_hero_stage" ).GetComponent<icon_hero_stage>();

		// Clones the template icon six times under its grid, giving each clone its slot index and
		// side, then hides the template and lays the grid out.
		for( int i=0; i<m_UIListIcon.Length; i++) {
			m_UIListIcon[i] = (icon_hero_stage)Instantiate( TempGrid, TempGrid.transform.position, Quaternion.identity );
			m_UIListIcon[i].transform.parent = TempGrid.transform.parent;
			m_UIListIcon[i].transform.localScale = new Vector3( 1, 1, 1 );
			m_UIListIcon[i].gameObject.SetActive( true );
			m_UIListIcon[i].Init( this, i, false, nOther );
		}
		TempGrid.gameObject.SetActive( false );
		m_UIGridList.Reposition();

		m_UIListMini = transform.Find( "list_hero_mini" ).GetComponent<pop_motion>();
		m_UIGridListMini = m_UIListMini.transform.Find( "Grid" ).GetComponent<UIGrid>();
		icon_hero_stage	TempGridMini	= m_UIGridListMini.transform.Find( "icon_hero_stage" ).GetComponent<icon_hero_stage>();
		for( int i=0; i<m_UIListMiniIcon.Length; i++) {
			m_UIListMiniIcon[i] = (icon_hero_stage)Instantiate( TempGridMini, TempGridMini.transform.position, Quaternion.identity );
			m_UIListMiniIcon[i].transform.parent = TempGridMini.transform.parent;
			m_UIListMiniIcon[i].transform.localScale = new Vector3( 1, 1, 1 );
			m_UIListMiniIcon[i].gameObject.SetActive( true );
			m_UIListMiniIcon[i].Init( this, i, true, nOther );
		}
		TempGridMini.gameObject.SetActive( false );
		m_UIGridListMini.Reposition();

		// The mini list is drawn at 60% scale.
		m_UIListMini.transform.localScale = new Vector3( 0.6f, 0.6f, 0 );
	}

	void FixedUpdate() {
		if( m_ShowEnergy < Energy ) {
			m_ShowEnergy += m_ShowEnergyGab;
			m_ShowEnergy = m_ShowEnergy > Energy ? Energy : m_ShowEnergy;
		}
		else if( m_ShowEnergy > Energy ) {
			m_ShowEnergy += m_ShowEnergyGab;
			m_ShowEnergy = m_ShowEnergy < Energy ? Energy : m_ShowEnergy;
		}
		m_UIEnergy.text = m_ShowEnergy.ToString();


		// Auto summoning runs when auto tickets are held outside mission dungeons, on the
		// opponent's side, or on the player's PVP side with auto play on.
		if( (DEF.gAutoTicket > 0 && !page_stage.gModeMissionDungeon) ||
		   (m_Other || (!m_Other && m_PageStage.IsPVP() && pop_pvp.gAutoPlay)) )
		{
			AutoCall();
		}
	}

	private	void AutoCall() {
		m_AutoFrame += Time.deltaTime;

		// Acts once more than 0.2 s has built up. Auto type 0 asks only the first slot with a hero
		// id of 0 or more that is under its cap; other types ask every icon.
		if( m_AutoFrame > 0.2f ) {
			m_AutoFrame = 0;

			if( m_AutoType == 0 ) {
				int			nCurrentList	= 0;
				if( m_Other ) {
					for( int i=0; i<m_UIListIcon.Length; i++) {
						int		nHero		= pop_pvp.gOtherHeroStarting[ i ];
						if( nHero >= 0 && m_HeroCount[ i ] < DEF_Balancing_Hero.MAX_COUNT( nHero, m_Other ) ) {
							nCurrentList = i;
							m_UIListIcon[ nCurrentList ].IsCanCall();
							break;
						}
					}
				}
				else {
					for( int i=0; i<m_UIListIcon.Length; i++) {
						int		nHero		= DEF.gHeroStartingList[ i ];
						if( nHero >= 0 && m_HeroCount[ i ] < DEF_Balancing_Hero.MAX_COUNT( nHero, m_Other ) ) {
							nCurrentList = i;
							m_UIListIcon[ nCurrentList ].IsCanCall();
							break;
						}
					}
				}
			}
			else {
				for( int i=0; i<m_UIListIcon.Length; i++) {
					m_UIListIcon[ i ].IsCanCall();
				}
			}
		}
	}


}
