/*
 * Shows the popup after a stage win and decides what follows. Open picks one of three cases: a
 * mission dungeon win advances the dungeon level, a win at or past the best stage computes a
 * first-clear reward that OnClick_FirstClear pays, and a replay goes to CheckAuto, which spends an
 * auto ticket and pays the auto reward at once. While the auto button is visible, FixedUpdate
 * counts down and restarts the stage itself. Init must run before Open.
 */
using UnityEngine;

public class pop_stage_clear : MonoBehaviour {
	private bool			m_FirstClear;
	private bool			m_ShowPOP;
	
	private long			m_RewardGold;
	private long			m_RewardCash;
	
	public MyCloud			m_MyCloud;
	public pop_alert		m_POPAlert;	
	
	private page_stage		m_PageStage;
	private pop_motion		m_UIPOP;
	
	private UILabel			m_UIStage;
	private UILabel			m_UILevel;
	private UISprite		m_UIButtonClearMission;
	
	private UISprite		m_UIButtonClear;
	private UISprite		m_UIButtonClearFirst;
	private UILabel			m_UIButtonClearFirstCash;
	private UILabel			m_UIButtonClearFirstGold;
	private UISprite		m_UIButtonClearAuto;
	private UILabel			m_UIButtonClearAutoGold;
	private UILabel			m_UIButtonClearAutoCash;
	private UILabel			m_UIRetryTimer;
	private UILabel			m_UIRetryCount;
	
	private	float			m_Frame;
	private int				m_RetryTimer;
	
	private pop_stage_clear_mission_reward	m_POPRewardMission;
	
	public void Open(){
		gameObject.SetActive(true);
		m_UIPOP.Play();
		
		m_UILevel.gameObject.SetActive(false);
		m_UIButtonClearMission.gameObject.SetActive(false);
		
		m_UIStage.gameObject.SetActive(false);
		m_UIButtonClear.gameObject.SetActive(false);
		m_UIButtonClearFirst.gameObject.SetActive(false);
		m_UIButtonClearAuto.gameObject.SetActive(false);
		
		m_FirstClear		= false;
		m_ShowPOP			= false;
		
		if( page_stage.gModeMissionDungeon ){
			m_UILevel.gameObject.SetActive(true);
			m_UIButtonClearMission.gameObject.SetActive(true);
			m_UILevel.text		= (DEF.gMissionDungeonLevelFocus+1)+"";
			// Only a win at the highest unlocked level advances it, capped at 19: level 19 would
			// become 20 and is held at 19. The focus then follows the new level.
			if( DEF.gMissionDungeonLevelFocus == DEF.gMissionDungeonLevel ){
				DEF.gMissionDungeonLevel++;
				DEF.gMissionDungeonLevel		= DEF.gMissionDungeonLevel < 20 ? DEF.gMissionDungeonLevel : 19;
				DEF.gMissionDungeonLevelFocus	= DEF.gMissionDungeonLevel;
			}
		}else if( DEF.HeroFocusHeroMode >= DEF.HeroBestHeroMode ){
			long	nGold	= 0;
			// One reward per stage from best to focus inclusive: best 5 and focus 7 loop 3 times,
			// for stages 5, 6 and 7, and give cash 3*100 = 300.
			for( int i=0;i<(DEF.HeroFocusHeroMode-DEF.HeroBestHeroMode+1);i++ ){
				nGold	+= DEF_Balancing_Monster.GOLD(DEF.HeroBestHeroMode+i)*100;
			}
			
			m_UIStage.text	= DEF.HeroFocusHeroMode + "";
			
			m_RewardCash	= (int)((DEF.HeroFocusHeroMode-DEF.HeroBestHeroMode+1)*100);
			m_RewardGold	= nGold;
			
			// Progress is advanced and saved here, before the first-clear button that pays the
			// reward is pressed.
			DEF.HeroBestHeroMode	= DEF.HeroFocusHeroMode+1;
			DEF.HeroFocusHeroMode	= DEF.HeroBestHeroMode;
			DEF.SAVE();
			
			m_UIStage.gameObject.SetActive(false);
			m_UIButtonClearFirst.gameObject.SetActive(true);
			m_UIButtonClearFirstCash.text	= m_RewardCash + "";
			m_UIButtonClearFirstGold.text	= m_RewardGold + "";
		}else{
			m_UIStage.gameObject.SetActive(true);
			m_UIStage.text	= DEF.HeroFocusHeroMode + "";
			CheckAuto();
		}
	}
	
	public void CheckAuto(){
		m_ShowPOP	= false;
		
		// A reserved finish value of 1000 is consumed once: it becomes -1, auto tickets go to 0,
		// and the ad flag is set.
		if( page_stage.gFinishReserve == 1000 ){
			page_stage.gFinishReserve	= -1;
			DEF.AutoTicket				= 0;
			m_ShowPOP					= true;
		}
		
		if( DEF.gAutoTicket > 0 ){
			// With gAutoSort at 1000 or more no ticket is spent, but the ad flag is still set.
			if( pop_stage_select.gAutoSort < 1000 ){
				DEF.AutoTicket--;
				
				if( DEF.gAutoTicket == 0 && pop_stage_select.gAutoSort == 50){
					DEF.gAuto50Count++;
				}
			}

			m_ShowPOP	= true;
		}
		
		m_UIStage.gameObject.SetActive(true);
		
		if( DEF.AutoTicket == 0 ){
			m_UIButtonClear.gameObject.SetActive(true);
		}else{
			m_UIButtonClearAuto.gameObject.SetActive(true);
			// Auto reward is 10 times the stage gold, doubled while the gold skill timer is above
			// zero, then multiplied by gDouble when positive; that mode passes 4 to DEF.UseCash
			// instead of 2.
			long	nGold	= DEF_Balancing_Monster.GOLD( DEF.HeroFocusHeroMode )*10;
			if( DEF.gSkill_2_Gold > 0 ) nGold *= 2;
			
			if( pop_stage_select.gDouble > 0 ){
				m_UIButtonClearAutoCash.text	= "4[ffdd00](x2)";
				DEF.UseCash( 4 );
				nGold					*= pop_stage_select.gDouble;
				m_UIButtonClearAutoGold.text	= nGold+"[ffdd00](x2)";
			}else{
				m_UIButtonClearAutoGold.text	= nGold + "";
				m_UIButtonClearAutoCash.text	= "2";
				DEF.UseCash( 2 );
			}
			
			DEF.UseGold( nGold );

			m_UIRetryTimer.gameObject.SetActive(true);
			DEF.SAVE();	DEF.SAVE_NOW();
			// Builds used / max in the reused builder: max 10 with 7 tickets left reads 3 / 10. A
			// max of 1000 hides the count.
			m_TempStr.Remove(0,m_TempStr.Length);
			m_TempStr.Append((page_stage.gAutoTicketMax-DEF.AutoTicket) + "");
			m_TempStr.Append(" / ");
			m_TempStr.Append(page_stage.gAutoTicketMax+"");
			m_UIRetryCount.text	= m_TempStr.ToString();
			
			if( page_stage.gAutoTicketMax == 1000 ) m_UIRetryCount.gameObject.SetActive(false);
			else m_UIRetryCount.gameObject.SetActive(true);
			
			m_Frame			= 0;
			m_RetryTimer	= 0;
			SetTimeText();
		}
	}
	
	System.Text.StringBuilder	m_TempStr	= new System.Text.StringBuilder();
	
	public void OnClick_GoMain(){
		// Ignored during the auto countdown, which leaves by itself.
		if( m_UIButtonClearAuto.gameObject.activeSelf ) return;
		gameObject.SetActive(false);
		
		if( page_stage.gModeMissionDungeon ){
			m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, false, page_stage.gModeMissionDungeon, false);
		}else{
			// Only the first matching choice runs, and m_FirstClear is true only after
			// OnClick_FirstClear. The rating value moves 0 to 1 to 100 here, so neither rating
			// branch matches after the second popup.
			if( m_FirstClear && DEF.HeroBestHeroMode == 6 ){
				m_PageStage.OnClick_GoHero();
				m_POPAlert.Open(RootGlobal.GetString( RootGlobal.TAG.ALERT_TUTORIAL_NEW_HERO ));
			}else if( m_FirstClear && DEF.gRatingStage == 1 ){
				m_PageStage.OnClick_GoMain(false);
				m_PageStage.RatePOP_Second();
				DEF.gRatingStage	= 100;
				DEF.SAVE();
			}else if( m_FirstClear && DEF.gRatingStage == 0 && DEF.HeroFocusHeroMode >= 10 ){
				m_PageStage.OnClick_GoMain(false);
				m_PageStage.RatePOP_First();
				DEF.gRatingStage	= 1;
				DEF.SAVE();
			}else{
				m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, false, page_stage.gModeMissionDungeon, false);
				
				if( m_ShowPOP ){
					page_stage.gMyAdmobCount	= 0;
					MyAdmob.GetInstance().ShowPOP(false);
				}
			}
		}
	}
	
	public void OnClick_FirstClear(){
		m_FirstClear					= true;
		
		// Pays the amounts fixed in Open; the log reads HeroBestHeroMode, which Open already moved
		// one past the cleared stage.
		DEF.UseGold( m_RewardGold );
		DEF.UseCash( m_RewardCash );	DEF.SAVE();
		
		m_UIButtonClearFirst.gameObject.SetActive(false);
		m_UIStage.gameObject.SetActive(true);
		m_UIButtonClear.gameObject.SetActive(true);
		m_UIPOP.Play();
		
		MyFirebase.Log( "FIRST CLEAR", "{\"HeroMode\":\"" + DEF.HeroBestHeroMode + "\"}");
	}
	
	public void OnClick_OpenMissionReward(){
		m_POPRewardMission.Open();
	}
	void FixedUpdate(){
		if( m_UIButtonClearAuto.gameObject.activeSelf ){
			// Every 0.5 seconds of accumulated time steps the counter, so the label reads 3, 2, 1,
			// 0 and the stage restarts after 1.5 seconds; hiding the object ends these calls.
			m_Frame		+= Time.deltaTime;
			if( m_Frame > 0.5f ){
				m_Frame	-= 0.5f;
				m_RetryTimer++;
				SetTimeText();
				
				if( m_RetryTimer == 3 ){
					gameObject.SetActive(false);
					m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, true, false, false);
				}
			}
		}
	}
	
	private void SetTimeText(){
		m_UIRetryTimer.text	= (3-m_RetryTimer) + "";
	}
	
	/// <summary>
	/// Caches the stage page and child widgets by name, and hands this object to the mission reward
	/// popup.
	/// </summary>
	public void Init(page_stage nPageStage){
		m_PageStage				= nPageStage;
		m_UIPOP					= GetComponent<pop_motion>();
		m_UILevel				= transform.Find("level").GetComponent<UILabel>();
		m_UIButtonClearMission	= transform.Find("button_clear_mission").GetComponent<UISprite>();
		
		m_UIStage				= transform.Find("stage").GetComponent<UILabel>();
		m_UIButtonClear			= transform.Find("button_clear").GetComponent<UISprite>();
		
		m_UIButtonClearFirst	= transform.Find("button_first").GetComponent<UISprite>();
		m_UIButtonClearFirstCash	= m_UIButtonClearFirst.transform.Find("cash").GetComponent<UILabel>();
		m_UIButtonClearFirstGold	= m_UIButtonClearFirst.transform.Find("gold").GetComponent<UILabel>();
		
		m_UIButtonClearAuto		= transform.Find("button_auto").GetComponent<UISprite>();
		m_UIButtonClearAutoGold	= m_UIButtonClearAuto.transform.Find("title_reward").Find("gold").GetComponent<UILabel>();
		m_UIButtonClearAutoCash	= m_UIButtonClearAuto.transform.Find("title_reward").Find("cash").GetComponent<UILabel>();
		m_UIRetryTimer			= m_UIButtonClearAuto.transform.Find("timer").GetComponent<UILabel>();
		m_UIRetryCount			= m_UIButtonClearAuto.transform.Find("count").GetComponent<UILabel>();
		
		m_POPRewardMission		= transform.Find("pop_stage_clear_mission_reward").GetComponent<pop_stage_clear_mission_reward>();
		m_POPRewardMission.Init(this);
	}
}
