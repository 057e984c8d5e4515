/*
 * Shows the stage-failed popup. Open picks the time-over or game-over banner, spends an auto
 * ticket and decides whether the auto-retry button and its countdown appear. FixedUpdate either
 * reopens the infinite-dungeon result every second or counts the auto retry down and restarts the
 * stage itself. Otherwise the player's tap goes through OnClick_Retry_NO, which may grant one-time
 * tutorial rewards before restarting or returning to main. Init caches the widgets and must run
 * first.
 */
using UnityEngine;
using System.Text;

public class pop_stage_fail : MonoBehaviour {
	/// <summary>
	/// Set when an auto run is ending or was reserved to finish; it blocks the tutorial branches
	/// and shows the ad popup on retry.
	/// </summary>
	private	bool				m_ShowPOP;

	private	page_stage			m_PageStage;

	private	UISprite			m_UIButtonAuto;

	private	UILabel				m_UIRetryTimer;

	private	UILabel				m_UIRetryCount;

	private	UISprite			m_UIGameOver;

	private	pop_motion			m_UIPOPRetry;
	public	pop_alert			m_POPAlert;

	private StringBuilder		m_TempStr		= new StringBuilder();

	private float				m_Frame;
	private	int					m_RetryTimer;


	public	void Open( bool	nTimeOver ) {
		m_ShowPOP = false;

		gameObject.SetActive( true );

		m_UIPOPRetry.gameObject.SetActive( false );

		if( nTimeOver ) {
			m_UIGameOver.spriteName = "field_skill_timeover";
		}
		else {
			m_UIGameOver.spriteName = "field_skill_gameover";
		}
		m_UIGameOver.MakePixelPerfect();

		// A value of 1000 ends the auto run: the reservation is cleared and the remaining tickets
		// are zeroed.
		if( page_stage.gFinishReserve == 1000 ) {
			page_stage.gFinishReserve = -1;
			DEF.AutoTicket = 0;
			m_ShowPOP = true;
		}

		if( DEF.gAutoTicket > 0 ) {
			// A sort of 1000 or more spends no ticket; a 50-ticket run that has just used its last
			// ticket is counted in gAuto50Count.
			if( pop_stage_select.gAutoSort < 1000 ) {
				DEF.AutoTicket --;

				if( DEF.gAutoTicket == 0 && pop_stage_select.gAutoSort == 50 ) {
					DEF.gAuto50Count ++;
				}
			}
			m_ShowPOP = true;
		}
		if( DEF.AutoTicket <= 0 ) {
			m_UIButtonAuto.gameObject.SetActive( false );
		}
		else {
			m_UIButtonAuto.gameObject.SetActive( true );

			m_TempStr.Remove( 0, m_TempStr.Length );
			// Shows used over max tickets, so max 10 with 7 left reads "3 / 10"; a max of 1000
			// hides the count.
			m_TempStr.Append( (page_stage.gAutoTicketMax - DEF.AutoTicket).ToString() );
			m_TempStr.Append( " / " );
			m_TempStr.Append( page_stage.gAutoTicketMax.ToString() );
			m_UIRetryCount.text  = m_TempStr.ToString();

			if( page_stage.gAutoTicketMax == 1000 ) {
				m_UIRetryCount.gameObject.SetActive( false );	
			}
			else {
				m_UIRetryCount.gameObject.SetActive( true );
			}

			// Restarts the countdown so the label reads 3.
			m_Frame = 0;
			m_RetryTimer = 0;
			SetTimeText();
		}
	}

	public	void OnClick_GameOver() {
		if( page_stage.gModeDungeonInfinite ) {
			m_PageStage.OpenInfinitResult();
		}
		else if( !m_UIButtonAuto.gameObject.activeSelf ) {
			OnClick_Retry_NO();
		}
	}

	public	void OnClick_Retry_NO() {
		if( m_UIButtonAuto.gameObject.activeSelf ) {
			return;
		}
		// Keeps the focused mode below the best mode reached.
		if( DEF.HeroFocusHeroMode >= DEF.HeroBestHeroMode ) {
			DEF.HeroFocusHeroMode = DEF.HeroBestHeroMode -1;
		}

		gameObject.SetActive( false );

		// With best mode up to 20 and no finished auto run, one tutorial step fires per failure,
		// in this order. First comes the level-up hint, which needs a level point. Next come two
		// bundles of gold plus three arrows and three bows, at grade 0 and then grade 1. Last
		// comes the auto hint. The first three steps return to main; the auto hint falls through
		// to the retry.
		if( DEF.HeroBestHeroMode <= 20 && !m_ShowPOP && DEF.gTutorialHeroLevelUP == 0 && DEF.gLevelPoint > 0 ) {
			DEF.gTutorialHeroLevelUP = 100;
			
			m_PageStage.OnClick_GoMain( false );
			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_TUTORIAL_LEVELUP ) );
			return;
		}
		else if( DEF.HeroBestHeroMode <= 20 && !m_ShowPOP && DEF.gTutorialBonusWeapon == 0 ) {
			DEF.gTutorialBonusWeapon = 50;
		
			DEF.UseGold( 2000 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 0 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 0 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 0 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 0 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 0 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 0 );
		
			m_PageStage.OnClick_GoMain( false );
			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_TUTORIAL_WEAPON ) );
			return;
		}
		else if( DEF.HeroBestHeroMode <= 20 && !m_ShowPOP && DEF.gTutorialBonusWeapon == 50 ) {
			DEF.gTutorialBonusWeapon = 100;
			
			DEF.UseGold( 2000 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 1 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 1 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.ARROW, 1 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 1 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 1 );
			DEF_Balancing_Weapon.ListWeaponAdd( DEF_Balancing_Weapon.WEAPON.BOW, 1 );
			
			m_PageStage.OnClick_GoMain( false );
			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_TUTORIAL_WEAPON ) );
			return;
		}
		else if( DEF.HeroBestHeroMode <= 20 && !m_ShowPOP && DEF.gTutorialAuto == 0 ) {
			DEF.gTutorialAuto = 100;

			if( DEF.HeroFocusHeroMode > 1 ) {
				DEF.HeroFocusHeroMode = DEF.HeroBestHeroMode -1;
			}

			m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_TUTORIAL_AUTO ) );
		}

		// After an auto run, the ad counter is cleared and the ad popup is shown before the
		// restart.
		if( m_ShowPOP ) {
			page_stage.gMyAdmobCount = 0;
			MyAdmob.GetInstance().ShowPOP( false );
		}

		m_PageStage.StartStageInfo( DEF.HeroFocusHeroMode, true, false, page_stage.gModeMissionDungeon, false );
	}

	public	void Init( page_stage nPageStage ) {
		m_PageStage = nPageStage;

		m_UIPOPRetry = transform.Find( "pop_retry" ).GetComponent<pop_motion>();
		m_UIButtonAuto = transform.Find( "button_auto" ).GetComponent<UISprite>();
		m_UIRetryTimer = m_UIButtonAuto.transform.Find( "timer" ).GetComponent<UILabel>();
		m_UIRetryCount = m_UIButtonAuto.transform.Find( "count" ).GetComponent<UILabel>();

		m_UIGameOver = transform.Find( "gameover" ).GetComponent<UISprite>();
	}

	void FixedUpdate() {
		if( page_stage.gModeDungeonInfinite ) {
			// Infinite dungeon: each full second of accumulated time reopens the result screen.
			m_Frame += Time.deltaTime;
			if( m_Frame >= 1.0f ) {
				m_Frame = 0;
				OnClick_GameOver();
			}
		}
		else if( m_UIButtonAuto.gameObject.activeSelf ) {
			m_Frame += Time.deltaTime;

			// Every half second, keeping the remainder, the countdown advances. On the third tick,
			// about 1.5 s, the popup hides, the stage restarts with the third StartStageInfo flag
			// true, and progress is saved.
			if( m_Frame > 0.5f ) {
				m_Frame -= 0.5f;

				m_RetryTimer ++;
				SetTimeText();

				if( m_RetryTimer == 3 ) {
					gameObject.SetActive( false );

					m_PageStage.StartStageInfo( DEF.HeroFocusHeroMode, true, true, false, false );

					DEF.SAVE();
					DEF.SAVE_NOW();
				}
			}
		}
	}

	private	void SetTimeText() {
		// Remaining ticks: 3, 2, 1, then 0.
		m_UIRetryTimer.text = (3-m_RetryTimer).ToString();
	}
}
