/*
 * Runs the PvP lobby popup: it checks the season state with a ranking server, loads the player's
 * own standing, and fetches and shows an opponent's team, and it starts a battle or opens the
 * ranking list. Button handlers set m_StartPvPState and launch the Network_PVP_Start coroutine.
 * With nOnlyCheckVersion true, the coroutine only checks the season and then acts on the pending
 * state. With it false, it also loads the player's record and the opponent and passes the response
 * to RefreshTeamInfo. Results go into the public static g* fields and into shared DEF values, and
 * FixedUpdate keeps the ticket count and the season countdown current every physics step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

public class pop_pvp : MonoBehaviour {

	/// <summary>
	/// Mirrors DEF.gPVPAutoMode, but inverted: RefreshAuto sets this true when the mode is 0 and
	/// false otherwise.
	/// </summary>
	public static bool gAutoPlay = true;

	/// <summary>
	/// The opponent's record, set by RefreshTeamInfo from the opponent string and overwritten by
	/// Network_GetMyInfo(…, true) right after, so the ranking-server values are the ones that stay.
	/// </summary>
	public static int gOtherAutoType = 0;
	public static int gOtherPoint = 0;
	public static int gOtherRanking = 0;
	public static int gOtherWin = 0;
	public static int gOtherLose = 0;
	public static int gOtherTotal = 0;

	public static int gOtherPVPVer = 0;

	/// <summary>
	/// The player's own record, kept as the raw strings from Network_GetMyInfo; RefreshTeamInfo
	/// parses gMyPoint and gMyRanking with int.Parse, so they must be numeric by then.
	/// </summary>
	public static string gMyWin;
	public static string gMyLose;
	public static string gMyPoint;
	public static string gMyRanking;
	public static string gMyTotal;

	/// <summary>
	/// Taken from c[6] of the player's info; when it is 0 and the reward rank is 100 or more, the
	/// reward popup shows the fixed 500 payout instead of the ranked table.
	/// </summary>
	public static int gMyPVPVer = 0;
	/// <summary>
	/// Season end in the same units as DEF.gServerTime, already pulled 10 minutes early by
	/// FINISH_WAIT_TIME; set to -1 on an ERROR$ reply.
	/// </summary>
	public static long gPVPVerEndTime = 0;

	/// <summary>
	/// Opponent equipment values, each read from the opponent string and clamped to at least 0.
	/// </summary>
	public static int gOtherARROW = 0;
	public static int gOtherBOW = 0;
	public static int gOtherSHOES = 0;
	public static int gOtherHELMET = 0;
	public static int gOtherARMOR = 0;
	public static int gOtherWING = 0;
	/// <summary>
	/// Fixed sizes set how many '$' fields RefreshTeamInfo reads for each optional block: 9 state
	/// values, 5 rings, up to 50 artifacts and 60 mission values.
	/// </summary>
	public static int[] gOtherSTATE = new int[9];
	public static int[] gOtherRing = new int[5];
	public static int[] gOtherArtifactList = new int[50];
	public static int[] gOtherMissionClear = new int[60];

	/// <summary>
	/// Opponent hero index for each of the six slots, including negative or out-of-range values for
	/// empty slots.
	/// </summary>
	public static int[] gOtherHeroStarting = new int[6];
	
	RootInit m_Root;
	/// <summary>
	/// True from Open until the first successful load. While it is true, the saved opponent ID is
	/// sent again and the refresh counter is not charged.
	/// </summary>
	bool m_OpenRefresh = true;

	pop_motion m_UIPOPMotion;
	pop_motion m_UIPOPConfirm;
	UILabel m_POPStop;
	UILabel m_POPUpdate;
	UISprite m_POPLoading;
	UISprite m_POPRetry;
	UISprite m_POPResultIng;

	UISprite m_POPReward;
	UILabel m_POPRewardText;
	UILabel m_POPRewardTextBeta;
	UILabel m_POPRewardCash;
	
	UIGrid m_UIMyTeam;
	UIGrid m_UIOtherTeam;
	
	UILabel m_UINameMy;
	UILabel m_UINameOther;
	UILabel m_UINameMyInfo;
	UILabel m_UINameOtherInfo;

	UILabel m_UIRefreshCash;
	UILabel m_UIFinishTime;
	UILabel m_UIRankingPOPFinishTime;
	UILabel m_UICount;
	UILabel m_UICountTime;
	
	/*
	 * out
	 */
	public pop_alert m_POPAlert;

	SkeletonAnimation[] m_MyTeam = new SkeletonAnimation[6];
	SkeletonAnimation[] m_OtherTeam = new SkeletonAnimation[6];

	UIGrid m_UIMyTeamStarGrid;
	UIGrid m_UIOtherTeamStarGrid;
	
	UIGrid m_UIMyTeamMissionGrid;
	UIGrid m_UIMyTeamRingGrid;
	UIGrid m_UIOtherTeamMissionGrid;
	UIGrid m_UIOtherTeamRingGrid;
	
	Icon_star[] m_MyTeamStar = new Icon_star[6];
	Icon_star[] m_OtherTeamStar = new Icon_star[6];
	UISprite[] m_UIMyMission = new UISprite[10];
	UISprite[] m_UIMyRing = new UISprite[5];
	UISprite[] m_UIMyRingBack = new UISprite[5];
	UISprite[] m_UIOtherMission = new UISprite[10];
	UISprite[] m_UIOtherRing = new UISprite[5];
	UISprite[] m_UIOtherRingBack = new UISprite[5];

	UISprite m_UIAuto;
	public pop_network_loading m_POPNetwork;
	pop_ranking_pvp m_POPPvP;
	page_hero m_PageHero;
	/// <summary>
	/// Reward cash shown in the reward popup. Setting it to -1 (by OnClick_Reward) makes the next
	/// season check send mode FINISH; otherwise it is 0 or the last reward.
	/// </summary>
	int m_RewardCash;

	/// <summary>
	/// 600000 ms, i.e. ten minutes, subtracted from the server's season end time so the lobby
	/// closes before the real end.
	/// </summary>
	const int FINISH_WAIT_TIME = 600000;
	string m_FinishTime;

	/// <summary>
	/// Scratch values reused by RefreshTeamInfo and UpdateTicket; each use sets or clears them
	/// first.
	/// </summary>
	Vector3 m_TempVec = new Vector3();
	System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
	
	/*
	 * start
	 */
	enum START {NONE = -1, TICKET = 10, CASH = 100, RANKING = 1000}
	/// <summary>
	/// Pending start action. Anything other than NONE blocks new start clicks until
	/// Network_PVP_Start or ResetStartState puts it back to NONE.
	/// </summary>
	START m_StartPvPState = START.NONE;

	/*
	 * func
	 */
	public void Open()
	{
		// Requests the server time before anything reads DEF.gServerTime for the countdown and
		// ticket timer.
		MyCheckTime.GetInstance().getServerTime(true);


		m_UIPOPMotion.Play();

		// Passing false only redraws the refresh price without counting a refresh. Setting
		// m_OpenRefresh after it makes this opening's first load free and makes it reuse the saved
		// opponent.
		RefreshCashButton(false);
		m_OpenRefresh = true;

		GetInfoFirst_My_And_Other();

		RefreshAuto();
	}
	
	/// <summary>
	/// Reads the price before the load, and the counter only rises after the load succeeds. With
	/// gRefreshPVP at 0 the price is 0, so the DEF.Cash check passes and no cash is spent.
	/// </summary>
	public void OnClick_Refresh()
	{
		int cash = GetRefreshCash();

		if(DEF.Cash >= cash)
		{
			DEF.UseCash(-cash);

			GetInfoFirst_My_And_Other();
		}
	}

	/// <summary>
	/// Hides the result, update and stop panels and the teams, shows the loading sprite, then runs
	/// the full load (version check, own info, opponent). Open and OnClick_Refresh both come
	/// through here.
	/// </summary>
	public void GetInfoFirst_My_And_Other()
	{
		m_POPStop.gameObject.SetActive(false);
		m_POPUpdate.gameObject.SetActive(false);

		m_UIMyTeam.gameObject.SetActive(false);
		m_UIOtherTeam.gameObject.SetActive(false);
		m_POPResultIng.gameObject.SetActive(false);

		m_POPLoading.gameObject.SetActive(true);
		
		for(int i=0; i<m_MyTeam.Length; i++)
		{
			m_MyTeam[i].gameObject.SetActive(false);
		}
		
		for(int i=0; i<m_OtherTeam.Length; i++)
		{
			m_OtherTeam[i].gameObject.SetActive(false);
		}

		StartCoroutine(Network_PVP_Start(false));
	}

	/// <summary>
	/// Ignored while loading, while another start is pending, or with no ticket left. The ticket is
	/// not spent here: Network_PVP_Start first checks the season, then calls StartPVP(false).
	/// </summary>
	public void OnClick_StartPVP()
	{
		if(m_POPLoading.gameObject.activeSelf)
			return;
		
		if(m_StartPvPState != START.NONE)
			return;

		if(DEF.gHeroTicket <= 0)
			return;
		
		m_UIMyTeam.gameObject.SetActive(false);
		m_UIOtherTeam.gameObject.SetActive(false);
		m_POPLoading.gameObject.SetActive(true);

		m_StartPvPState = START.TICKET;

		StartCoroutine(Network_PVP_Start(true));
	}

	/// <summary>
	/// The 300 here matches the cash cost charged in StartPVP(true); below it an alert is shown and
	/// the confirm panel stays closed.
	/// </summary>
	public void OnClick_OpenCashStart()
	{
		if(DEF.Cash < 300)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
			return;
		}

		m_UIPOPConfirm.Play();
	}

	/// <summary>
	/// Closes the confirm panel and queues a cash start. The season check runs first and then calls
	/// StartPVP(true), which charges the 300.
	/// </summary>
	public void OnClick_StartPVPCash()
	{
		if(m_POPLoading.gameObject.activeSelf)
			return;
		
		if(m_StartPvPState != START.NONE)
			return;

		m_UIPOPConfirm.OnClick_Close();
		
		m_UIMyTeam.gameObject.SetActive(false);
		m_UIOtherTeam.gameObject.SetActive(false);
		m_POPLoading.gameObject.SetActive(true);

		m_StartPvPState = START.CASH;
		
		StartCoroutine(Network_PVP_Start(true));
	}
	
	/// <summary>
	/// Called from Network_PVP_Start after a successful season check. It needs at least one
	/// starting slot with index 0 or more, or it shows an alert and spends nothing. It then takes a
	/// ticket or 300 cash, saves, hides this popup and hands over to the battle through m_Root.
	/// </summary>
	public void StartPVP(bool nCash)
	{
		bool exist = false;
		
		for(int i=0; i<DEF.gHeroStartingList.Length; i++)
		{
			if(true && DEF.gHeroStartingList[i] >= 0)
			{
				exist = true;
				break;
			}
		}
		
		if(!exist)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_READY_HERO));
			return;
		}
		
		if(!nCash)
		{
			DEF.gHeroTicket--;
		}
		else
		{
			DEF.UseCash(-300);
		}
		
		// Both save calls run before leaving the popup, so the spent ticket or cash is stored
		// before the battle scene starts.
		DEF.SAVE();
		DEF.SAVE_NOW();

		gameObject.SetActive(false);

		m_Root.GoPVP();
	}
	
	/// <summary>
	/// Always runs a full reload, even after a failed start. The start state was already cleared by
	/// ResetStartState when the retry panel appeared.
	/// </summary>
	public void OnClick_Retry()
	{
		m_POPRetry.gameObject.SetActive(false);
		m_POPLoading.gameObject.SetActive(true);
		StartCoroutine(Network_PVP_Start(false));
	}

	/// <summary>
	/// If the ranking subpanel is open, it only closes that panel and restores the grids hidden by
	/// OnClick_PVPRanking. Otherwise it closes the whole popup and shows the hero detail page
	/// again.
	/// </summary>
	public void OnClick_Close()
	{
		if(m_POPPvP.gameObject.activeSelf)
		{
			m_POPPvP.OnClick_Close();

			m_UIMyTeam.gameObject.SetActive(true);
			m_UIOtherTeam.gameObject.SetActive(true);
			m_UIMyTeamStarGrid.gameObject.SetActive(true);
			m_UIOtherTeamStarGrid.gameObject.SetActive(true);
			m_UIMyTeamMissionGrid.gameObject.SetActive(true);
			m_UIOtherTeamMissionGrid.gameObject.SetActive(true);
			m_UIMyTeamRingGrid.gameObject.SetActive(true);
			m_UIOtherTeamRingGrid.gameObject.SetActive(true);

			return;
		}

		gameObject.SetActive(false);
		m_PageHero.OnDetail();
	}

	/// <summary>
	/// The network overlay doubles as the busy flag, so a second tap while it is visible does
	/// nothing. The season check runs first, then OpenRanking.
	/// </summary>
	public void OnClick_PVPRanking()
	{
		if(!m_POPNetwork.gameObject.activeSelf)
		{
			m_UIMyTeam.gameObject.SetActive(false);
			m_UIOtherTeam.gameObject.SetActive(false);
			m_UIMyTeamStarGrid.gameObject.SetActive(false);
			m_UIOtherTeamStarGrid.gameObject.SetActive(false);
			m_UIMyTeamMissionGrid.gameObject.SetActive(false);
			m_UIOtherTeamMissionGrid.gameObject.SetActive(false);
			m_UIMyTeamRingGrid.gameObject.SetActive(false);
			m_UIOtherTeamRingGrid.gameObject.SetActive(false);
			
			m_POPNetwork.gameObject.SetActive(true);

			m_StartPvPState = START.RANKING;

			StartCoroutine(Network_PVP_Start(true));
		}
	}

	/// <summary>
	/// Runs on every network failure. It hides the overlay only for the ranking flow, which is the
	/// only flow that shows it, and frees the start guard.
	/// </summary>
	void ResetStartState()
	{
		if(m_StartPvPState == START.RANKING)
			m_POPNetwork.gameObject.SetActive(false);

		m_StartPvPState = START.NONE;
	}

	void OpenRanking()
	{
		StartCoroutine(OpenRankingRoutine());
	}

	/// <summary>
	/// On success the raw response text goes unchanged to pop_ranking_pvp.Open. On failure, the
	/// team, star, mission and ring grids hidden for the ranking view are turned back on.
	/// </summary>
	IEnumerator OpenRankingRoutine()
	{
		WWWForm wf = new WWWForm();
		
		wf.AddField("page", "sc_robin_pvp_ranking");
		wf.AddField("id", DEF.gRankingID);
		wf.AddField("version", DEF.gInfo_VerCode);
		wf.AddField("package", DEF.gInfo_Package);
		
		WWW w = new WWW("https://ranking-gate.example/sc_robin_gate", wf);
		
		yield return w;
		
		if (w.error == null)
		{
			m_POPNetwork.gameObject.SetActive(false);

			string r = w.text;
			
			m_POPPvP.Open(r);
		}
		else
		{ 
			m_POPNetwork.gameObject.SetActive(false);
			
			m_UIMyTeam.gameObject.SetActive(true);
			m_UIOtherTeam.gameObject.SetActive(true);
			m_UIMyTeamStarGrid.gameObject.SetActive(true);
			m_UIOtherTeamStarGrid.gameObject.SetActive(true);
			m_UIMyTeamMissionGrid.gameObject.SetActive(true);
			m_UIOtherTeamMissionGrid.gameObject.SetActive(true);
			m_UIMyTeamRingGrid.gameObject.SetActive(true);
			m_UIOtherTeamRingGrid.gameObject.SetActive(true);
		}
	}
	
	public void OnClick_DefenseReward()
	{
		m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_SOON));
	}

	/// <summary>
	/// Acts only while the reward panel is shown. It refills tickets to 10, passes the reward to
	/// DEF.UseCash and saves, then sets m_RewardCash to -1 so the reload's reward request sends
	/// mode FINISH.
	/// </summary>
	public void OnClick_Reward()
	{
		if(m_POPReward.gameObject.activeSelf)
		{
			m_POPReward.gameObject.SetActive(false);
			DEF.HeroTicket = 10;
			DEF.UseCash(m_RewardCash);
			DEF.SAVE();
			DEF.SAVE_NOW();

			m_RewardCash = -1;

			OnClick_Retry();
		}
	}
	
	/// <summary>
	/// Flips DEF.gPVPAutoMode between 0 and 1, saves it, and updates the icon and gAutoPlay.
	/// </summary>
	public void OnClick_Auto()
	{
		int pvpAutoMode = 0;

		if(DEF.gPVPAutoMode == 0)
		{
			pvpAutoMode = 1;
		}
		else
		{
			pvpAutoMode = 0;
		}
		
		DEF.gPVPAutoMode = pvpAutoMode;
		
		DEF.SAVE();DEF.SAVE_NOW();

		RefreshAuto();
	}
	
	public void RefreshAuto()
	{
		if(DEF.gPVPAutoMode == 0)
		{
			m_UIAuto.enabled = true;
			gAutoPlay = true;
		}
		else
		{
			m_UIAuto.enabled = false;
			gAutoPlay = false;
		}
	}

	/// <summary>
	/// Must run before Open or any handler: it looks up all child widgets by name, so the hierarchy
	/// names used here must exist. m_POPAlert and m_POPNetwork are public and are not set here.
	/// </summary>
	public void Init(page_hero nPageHero, RootInit nRoot)
	{
		m_Root = nRoot;
		m_PageHero = nPageHero;

		m_UIPOPMotion = transform.GetComponent<pop_motion>();
		m_UIPOPConfirm = transform.Find("pop_confirm").GetComponent<pop_motion>();
		m_POPStop = transform.Find("pop_stop").GetComponent<UILabel>();
		m_POPUpdate = transform.Find("pop_update").GetComponent<UILabel>();
		m_POPLoading = transform.Find("pop_loading").GetComponent<UISprite>();
		m_POPRetry = transform.Find("pop_retry").GetComponent<UISprite>();
		m_POPResultIng = transform.Find("pop_result_ing").GetComponent<UISprite>();

		m_POPReward = transform.Find("pop_reward").GetComponent<UISprite>();
		m_POPRewardText = m_POPReward.transform.Find("text").GetComponent<UILabel>();
		m_POPRewardTextBeta = m_POPReward.transform.Find("text_beta").GetComponent<UILabel>();
		m_POPRewardCash = m_POPReward.transform.Find("reward").GetComponent<UILabel>();

		m_UINameMy = transform.Find("myID").GetComponent<UILabel>();
		m_UINameOther = transform.Find("otherID").GetComponent<UILabel>();
		m_UINameMyInfo = m_UINameMy.transform.Find("info").GetComponent<UILabel>();
		m_UINameOtherInfo = m_UINameOther.transform.Find("info").GetComponent<UILabel>();

		m_UIRefreshCash = transform.Find("button_refresh").Find("cash").GetComponent<UILabel>();

		m_UIFinishTime = transform.Find("finish_time").GetComponent<UILabel>();

		m_UIMyTeam = transform.Find("myteam").GetComponent<UIGrid>();
		m_MyTeam[0] = m_UIMyTeam.transform.Find("hero1").GetComponent<SkeletonAnimation>();
		m_MyTeam[1] = m_UIMyTeam.transform.Find("hero2").GetComponent<SkeletonAnimation>();
		m_MyTeam[2] = m_UIMyTeam.transform.Find("hero3").GetComponent<SkeletonAnimation>();
		m_MyTeam[3] = m_UIMyTeam.transform.Find("hero4").GetComponent<SkeletonAnimation>();
		m_MyTeam[4] = m_UIMyTeam.transform.Find("hero5").GetComponent<SkeletonAnimation>();
		m_MyTeam[5] = m_UIMyTeam.transform.Find("hero6").GetComponent<SkeletonAnimation>();
		
		m_UIOtherTeam = transform.Find("otherteam").GetComponent<UIGrid>();
		m_OtherTeam[0] = m_UIOtherTeam.transform.Find("hero1").GetComponent<SkeletonAnimation>();
		m_OtherTeam[1] = m_UIOtherTeam.transform.Find("hero2").GetComponent<SkeletonAnimation>();
		m_OtherTeam[2] = m_UIOtherTeam.transform.Find("hero3").GetComponent<SkeletonAnimation>();
		m_OtherTeam[3] = m_UIOtherTeam.transform.Find("hero4").GetComponent<SkeletonAnimation>();
		m_OtherTeam[4] = m_UIOtherTeam.transform.Find("hero5").GetComponent<SkeletonAnimation>();
		m_OtherTeam[5] = m_UIOtherTeam.transform.Find("hero6").GetComponent<SkeletonAnimation>();

		m_UIMyTeamStarGrid = transform.Find("myteam_star").GetComponent<UIGrid>();
		m_MyTeamStar[0] = m_UIMyTeamStarGrid.transform.Find("hero1").GetComponent<Icon_star>();
		m_MyTeamStar[1] = m_UIMyTeamStarGrid.transform.Find("hero2").GetComponent<Icon_star>();
		m_MyTeamStar[2] = m_UIMyTeamStarGrid.transform.Find("hero3").GetComponent<Icon_star>();
		m_MyTeamStar[3] = m_UIMyTeamStarGrid.transform.Find("hero4").GetComponent<Icon_star>();
		m_MyTeamStar[4] = m_UIMyTeamStarGrid.transform.Find("hero5").GetComponent<Icon_star>();
		m_MyTeamStar[5] = m_UIMyTeamStarGrid.transform.Find("hero6").GetComponent<Icon_star>();

		m_UIMyTeamMissionGrid = transform.Find("my_else_info").Find("mission").GetComponent<UIGrid>();
		// Mission and ring children are named "1", "2", and so on, so slot i is found as child
		// (i+1).
		for(int i=0; i<m_UIMyMission.Length; i++)
		{
			m_UIMyMission[i] = m_UIMyTeamMissionGrid.transform.Find((i+1).ToString()).GetComponent<UISprite>();
		}

		m_UIMyTeamRingGrid = transform.Find("my_else_info").Find("ring").GetComponent<UIGrid>();
		for(int i=0; i<5; i++)
		{
			m_UIMyRing[i] = m_UIMyTeamRingGrid.transform.Find((i+1).ToString()).GetComponent<UISprite>();
			m_UIMyRingBack[i] = m_UIMyRing[i].transform.Find("back").GetComponent<UISprite>();
		}

		m_UIOtherTeamMissionGrid = transform.Find("other_else_info").Find("mission").GetComponent<UIGrid>();
		for(int i=0; i<m_UIOtherMission.Length; i++)
		{
			m_UIOtherMission[i] = m_UIOtherTeamMissionGrid.transform.Find((i+1).ToString()).GetComponent<UISprite>();
		}
		
		m_UIOtherTeamRingGrid = transform.Find("other_else_info").Find("ring").GetComponent<UIGrid>();
		for(int i=0; i<5; i++)
		{
			m_UIOtherRing[i] = m_UIOtherTeamRingGrid.transform.Find((i+1).ToString()).GetComponent<UISprite>();
			m_UIOtherRingBack[i] = m_UIOtherRing[i].transform.Find("back").GetComponent<UISprite>();
		}

		for(int i=0; i<m_MyTeamStar.Length; i++)
		{
			m_MyTeamStar[i].Init();
		}
		
		m_UIOtherTeamStarGrid = transform.Find("otherteam_star").GetComponent<UIGrid>();
		m_OtherTeamStar[0] = m_UIOtherTeamStarGrid.transform.Find("hero1").GetComponent<Icon_star>();
		m_OtherTeamStar[1] = m_UIOtherTeamStarGrid.transform.Find("hero2").GetComponent<Icon_star>();
		m_OtherTeamStar[2] = m_UIOtherTeamStarGrid.transform.Find("hero3").GetComponent<Icon_star>();
		m_OtherTeamStar[3] = m_UIOtherTeamStarGrid.transform.Find("hero4").GetComponent<Icon_star>();
		m_OtherTeamStar[4] = m_UIOtherTeamStarGrid.transform.Find("hero5").GetComponent<Icon_star>();
		m_OtherTeamStar[5] = m_UIOtherTeamStarGrid.transform.Find("hero6").GetComponent<Icon_star>();

		// Both star arrays hold six entries, so the loop bound taken from m_MyTeamStar covers
		// every opponent star too.
		for(int i=0; i<m_MyTeamStar.Length; i++)
		{
			m_OtherTeamStar[i].Init();
		}

		m_POPPvP = transform.Find("pop_ranking_pvp").GetComponent<pop_ranking_pvp>();
		m_POPPvP.Init(this);

		m_UICountTime = transform.Find("time").GetComponent<UILabel>();
		m_UICount = transform.Find("count").GetComponent<UILabel>();

		m_UIAuto = transform.Find("auto_mode").GetComponent<UISprite>();
	}

	/// <summary>
	/// Runs every physics step, so ticket regeneration and the season countdown update even when no
	/// request is running.
	/// </summary>
	void FixedUpdate()
	{
		UpdateFinishTime();
		UpdateTicket();
	}

	/// <summary>
	/// Waits 0.1 s, then asks the server for the season state. Each reply prefix either sets
	/// gPVPVerEndTime, ends with a panel, or fails to the retry panel. Replies with an unlisted
	/// prefix fall through with the end time unchanged. A season reset or a pending claim then
	/// triggers the reward request. Last comes either the queued start action or the full load of
	/// own info and opponent.
	/// </summary>
	IEnumerator Network_PVP_Start(bool nOnlyCheckVersion)
	{
		yield return new WaitForSeconds(0.1f);
		
		{
			// refresh
			{
				bool calc_season = false;

				WWWForm wf = new WWWForm();
				
				wf.AddField("page", "sc_robin_pvp_check_version");

				wf.AddField("id", DEF.gRankingID);
				wf.AddField("cloud", DEF.gCloudID);

				wf.AddField("version", DEF.gInfo_VerCode);
				wf.AddField("package", DEF.gInfo_Package);
				wf.AddField("market", RootInit.MARKET);
				wf.AddField("language", RootInit.LANGUAGE);
				
				WWW w = new WWW("https://ranking-gate.example/sc_robin_gate", wf);
				
				yield return w;
				
				if (w.error == null)
				{
					if(w.text.StartsWith("OK$"))
					{
						// Example: a reply of OK$1000000000 gives 1000000000 - 600000 = 999400000.
						// If DEF.gServerTime is already past that, only the results-in-progress
						// sprite is shown and the coroutine stops, leaving the loading sprite on.
						gPVPVerEndTime = long.Parse(w.text.Replace("OK$", string.Empty))-FINISH_WAIT_TIME;

						DEF.DEBUG("[[[[[[[ TIME ]]]]]] : " + DEF.GetIngTimeFormat((gPVPVerEndTime-DEF.gServerTime)/1000, false));

						if(gPVPVerEndTime < DEF.gServerTime)
						{
							DEF.DEBUG("[[[[[[[ Show Wait POP !! ]]]]]]");
							m_POPResultIng.gameObject.SetActive(true);

							yield break;
						}
					}
					else if(w.text.StartsWith("RESET_REWARD$"))
					{
						// A season reset always runs the reward request below with mode CHECK,
						// unless a claim is already pending.
						calc_season = true;

						gPVPVerEndTime = long.Parse(w.text.Replace("RESET_REWARD$", string.Empty))-FINISH_WAIT_TIME;
						
						DEF.DEBUG("[[[[[[[ TIME ]]]]]] : " + DEF.GetIngTimeFormat((gPVPVerEndTime-DEF.gServerTime)/1000, false));
					}
					else if(w.text.StartsWith("PASS$"))
					{
						gPVPVerEndTime = long.Parse(w.text.Replace("PASS$", string.Empty))-FINISH_WAIT_TIME;
						
						DEF.DEBUG("[[[[[[[ TIME ]]]]]] : " + DEF.GetIngTimeFormat((gPVPVerEndTime-DEF.gServerTime)/1000, false));
					}
					else if(w.text.StartsWith("UPDATE$"))
					{
						m_POPLoading.gameObject.SetActive(false);
						m_POPUpdate.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_UPGRADE_PVP).Replace("[%]", w.text.Replace("UPDATE$", string.Empty));
						m_POPUpdate.gameObject.SetActive(true);
						
						yield break;
					}
					else if(w.text.StartsWith("STOP$"))
					{
						m_POPLoading.gameObject.SetActive(false);
						m_POPStop.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_PVP_STOP).Replace("[%]", w.text.Replace("STOP$", string.Empty));
						m_POPStop.gameObject.SetActive(true);
						
						yield break;
					}
					else if(w.text.StartsWith("ERROR$"))
					{
						gPVPVerEndTime = -1;
						
						Debug.LogError("[ROBIN] pop_pvp error : " + w.text);
						ResetStartState();
						
						m_POPRetry.gameObject.SetActive(true);
						
						yield break;
					}
				}
				else
				{
					Debug.LogError("[ROBIN] pop_pvp error : " + w.error);
					ResetStartState();
					
					m_POPRetry.gameObject.SetActive(true);
					
					yield break;
				}

				// calc_season
				if(calc_season || m_RewardCash < 0)
				{
					WWWForm wf_rc = new WWWForm();
					
					wf_rc.AddField("page", "sc_robin_pvp_check_reward");

					wf_rc.AddField("id", DEF.gRankingID);
					wf_rc.AddField("cloud", DEF.gCloudID);

					wf_rc.AddField("version", DEF.gInfo_VerCode);
					wf_rc.AddField("package", DEF.gInfo_Package);
					wf_rc.AddField("market", RootInit.MARKET);
					wf_rc.AddField("language", RootInit.LANGUAGE);

					if(m_RewardCash < 0)
					{
						m_RewardCash = 0;

						wf_rc.AddField("mode", "FINISH");
					}
					else
					{
						wf_rc.AddField("mode", "CHECK");
					}
					
					WWW w_rc = new WWW("https://ranking-gate.example/sc_robin_gate", wf_rc);
					
					yield return w_rc;
					
					if (w_rc.error == null)
					{
						if(w_rc.text.StartsWith("REWARD$"))
						{
							DEF.DEBUG("[[[[[[ Show Reward POP !! ]]]]]]] : " + w_rc.text);

							// reward
							string[] vs = w_rc.text.Replace("REWARD$", string.Empty).Split('$');

							long my_rank = long.Parse(vs[0]);
							long my_refresh_cnt = long.Parse(vs[1]);

							int rate = (int)(my_rank*100/my_refresh_cnt);

							rate = rate < 1 ? 1 : rate;

							m_POPReward.gameObject.SetActive(true);

							// Players still on version 0 with rank 100 or worse get the beta text
							// and a flat 500 instead of pop_ranking_result_info.GetReward.
							if(gMyPVPVer == 0 && my_rank >= 100)
							{
								m_POPRewardText.gameObject.SetActive(false);
								m_POPRewardTextBeta.gameObject.SetActive(true);

								m_RewardCash = 500;
							}
							else
							{
								m_POPRewardText.gameObject.SetActive(true);
								m_POPRewardTextBeta.gameObject.SetActive(false);

								m_RewardCash = pop_ranking_result_info.GetReward(my_rank, my_refresh_cnt);
								
								m_POPRewardText.text = "[%1]위\n[%2]명\n[%3]%".Replace("[%1]", my_rank.ToString()).Replace("[%2]", my_refresh_cnt.ToString()).Replace("[%3]", rate.ToString());
							}
							m_POPRewardCash.text = m_RewardCash.ToString();

							// Stops with the reward panel open. Claiming it through OnClick_Reward
							// restarts a full load.
							yield break;
						}
						else if(w_rc.text.StartsWith("REWARD_FINISH$"))
						{
							DEF.DEBUG("[[[[[[ Reward Finish ]]]]]]]");

							// Clearing the saved opponent makes the next hero-info request send
							// _New_ and get a fresh opponent.
							DEF.gOtherID = string.Empty;
						}
						else
						{
							Debug.LogError("[ROBIN] pop_pvp reward fail");
						}
					}
					else
					{
						Debug.LogError("[ROBIN] pop_pvp error : " + w_rc.error);
						ResetStartState();
						
						m_POPRetry.gameObject.SetActive(true);
						
						yield break;
					}
				}
			}

			// other
			if(nOnlyCheckVersion)
			{
				DEF.DEBUG("-------------------------------- Only Check After --------------------------------");

				if(m_StartPvPState == START.CASH)
				{
					StartPVP(true);
				}
				else if(m_StartPvPState == START.TICKET)
				{
					StartPVP(false);
				}
				else if(m_StartPvPState == START.RANKING)
				{
					OpenRanking();
				}

				m_StartPvPState = START.NONE;
				m_POPLoading.gameObject.SetActive(false);
			}
			else
			{
				DEF.DEBUG("-------------------------------- Base Check After --------------------------------");
				
				// Blocking call that fills gMyWin through gMyPVPVer. gMyPoint and gMyRanking must
				// be set before they are sent below.
				if(!Network_GetMyInfo(DEF.gRankingID, false))
				{
					m_POPRetry.gameObject.SetActive(true);
					
					yield break;
				}
				
				{
					WWWForm wf = new WWWForm();
					
					wf.AddField("page", "sc_robin_pvp_sendheroinfo");
					
					wf.AddField("phone", DEF.gInfo_TEL);

					wf.AddField("id", DEF.gRankingID);
					wf.AddField("cloud", DEF.gCloudID);

					wf.AddField("version", DEF.gInfo_VerCode);
					wf.AddField("package", DEF.gInfo_Package);

					wf.AddField("market", RootInit.MARKET);
					wf.AddField("language", RootInit.LANGUAGE);
					
					wf.AddField("best", DEF.HeroBestHeroMode.ToString());
					
					wf.AddField("point", gMyPoint.ToString());
					wf.AddField("ranking", gMyRanking.ToString());

					// The saved opponent is kept only for the first load after Open, and only when
					// its ID has more than one character; paid refreshes always send _New_.
					if(m_OpenRefresh && DEF.gOtherID.Length > 1)
					{
						wf.AddField("otherID", DEF.gOtherID);
					}
					else
					{
						wf.AddField("otherID", "_New_");
					}
					
					WWW w = new WWW("https://ranking-gate.example/sc_robin_gate", wf);
					
					yield return w;
					
					if (w.error == null)
					{
						// Holds the opponent data until the ranking overlay is gone, polling every
						// 0.5 s, so the team grids are not redrawn under a ranking request.
						while(m_POPNetwork.gameObject.activeSelf)
						{
							yield return new WaitForSeconds(0.5f);
						}

						if(w.text.StartsWith("UPDATE$"))
						{
							m_POPUpdate.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_UPGRADE_PVP).Replace("[%]", w.text.Replace("UPDATE$", string.Empty));
							m_POPUpdate.gameObject.SetActive(true);
						}
						else if(w.text.StartsWith("STOP$"))
						{
							m_POPStop.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_PVP_STOP).Replace("[%]", w.text.Replace("STOP$", string.Empty));
							m_POPStop.gameObject.SetActive(true);
						}
						else
						{
							RefreshTeamInfo(w.text);
						}
					}
					else
					{
						m_POPStop.gameObject.SetActive(false);
						m_POPUpdate.gameObject.SetActive(false);

						m_POPRetry.gameObject.SetActive(true);
						m_POPLoading.gameObject.SetActive(false);
						
						yield break;
					}
				}
				
				// The counter rises only here, after a full load reaches the end, and the first
				// such load after Open is skipped by RefreshCashButton.
				RefreshCashButton(true);
				m_POPLoading.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Draws the player's team from DEF, then reads the opponent string. Fields are '$'-separated:
	/// 0 ID, 1 auto type, 2 point, 3 ranking, 4 win, 5 lose, 6–11 equipment, then 12–17 one
	/// '+'-separated entry per hero slot. Optional blocks follow in order: state, rings, artifact
	/// count plus list, mission values. Each is read only if more fields remain. Finally it
	/// refreshes the opponent record from the server and builds both rank labels.
	/// </summary>
	public void RefreshTeamInfo(string nOtherData)
	{
		m_UIMyTeam.gameObject.SetActive(true);
		m_UIOtherTeam.gameObject.SetActive(true);
		m_UIMyTeamStarGrid.gameObject.SetActive(true);
		m_UIOtherTeamStarGrid.gameObject.SetActive(true);
		m_UIMyTeamMissionGrid.gameObject.SetActive(true);
		m_UIOtherTeamMissionGrid.gameObject.SetActive(true);
		m_UIMyTeamRingGrid.gameObject.SetActive(true);
		m_UIOtherTeamRingGrid.gameObject.SetActive(true);
		
		m_UINameMy.text = DEF.gRankingID;

		int gapCount = 0;
		
		for(int j=0; j<6; j++)
		{
			int heroIndex = DEF.gHeroStartingList[j];
			
			if(true && heroIndex >= 0)
			{
				m_MyTeam[j].gameObject.SetActive(true);

				DEF_Balancing_Hero.SetHeroByStar(m_MyTeam[j], heroIndex, DEF_Balancing_Hero.getHero(heroIndex, false).STAR);

				m_TempVec.Set(50f, 50f, 0f);
				m_TempVec = DEF_Balancing_Hero.CharactorResize(heroIndex, m_TempVec, false);

				// Only hero indices 22 and 23 take the size from CharactorResize; every other hero
				// is forced back to 50×50.
				if(heroIndex == 22 || heroIndex == 23)
				{
					m_MyTeam[j].transform.localScale = m_TempVec;
				}
				else
				{
					m_TempVec.Set(50f, 50f, 0f);
					m_MyTeam[j].transform.localScale = m_TempVec;
				}
				
				m_MyTeamStar[j].Refresh(DEF_Balancing_Hero.getHero(heroIndex, false).STAR);
			}
			else
			{
				// Each empty slot adds 45 to gapCount, which shifts the grid after Reposition.
				// Example: two empty slots give 90, so the team sits at x = -474 and its stars at
				// x = -500.
				gapCount += 45;
				
				m_MyTeam[j].gameObject.SetActive(false);
				m_MyTeamStar[j].gameObject.SetActive(false);
			}
		}
		
		m_UIMyTeam.Reposition();
		m_TempVec.Set(-564+gapCount, -156, 0);
		m_UIMyTeam.transform.localPosition = m_TempVec;
		
		m_UIMyTeamStarGrid.Reposition();
		m_TempVec.Set(-590+gapCount, -186, 0);
		m_UIMyTeamStarGrid.transform.localPosition = m_TempVec;
		
		// mission
		gapCount = 0;

		for(int i=0; i<m_UIMyMission.Length; i++)
		{
			m_UIMyMission[i].gameObject.SetActive(false);
		}

		// Only the first six mission lists are checked. Emblems are packed from slot 0 with
		// gapCount, so gaps are left at the end. Values 3, 4 and 5 pick a sprite; a higher value
		// keeps whatever sprite name the slot had.
		for(int i=0; i<m_UIMyMission.Length; i++)
		{
			if(i < 6)
			{
				int most = DEF_Balancing_Hero_Mission.GetListMissionMin(i);

				if(most >= 3)
				{
					m_UIMyMission[gapCount].gameObject.SetActive(true);
						
					if(most == 3)
					{
						m_UIMyMission[gapCount].spriteName = "ranking_emblem_10";
					}
					else if(most == 4)
					{
						m_UIMyMission[gapCount].spriteName = "ranking_emblem_11";
					}
					else if(most == 5)
					{
						m_UIMyMission[gapCount].spriteName = "ranking_emblem_12";
					}

					gapCount ++;
				}
			}
		}

		m_UIMyTeamMissionGrid.Reposition();
		
		// ring
		for(int i=0; i<5; i++)
		{
			// A negative ring index means an empty slot: no icon and the grade_1 background.
			int rName = DEF_Balancing_Ring.GetFocusRing(i);
			
			if(rName < 0)
			{
				m_UIMyRing[i].spriteName = string.Empty;
				m_UIMyRingBack[i].spriteName = "grade_1";
			}
			else
			{
				m_UIMyRing[i].spriteName = DEF_Balancing_Ring.getIconSprite(rName);
				m_UIMyRingBack[i].spriteName = DEF_Balancing_Ring.getIconBackSprite(rName);
			}
		}

		m_UIMyTeamRingGrid.Reposition();

		// Resets every hero's PvP stats to level, plus and star 0, so only the heroes loaded for
		// the opponent below carry real values.
		for(int i=0; i<DEF_Balancing_Hero.gHeroPVPInfo.Length; i++)
		{
			DEF_Balancing_Hero.gHeroPVPInfo[i].Init(i, 0, 0, 0, DEF_Balancing_Hero.getHeroWeaponSort(i));
		}
		
		Debug.Log("-----------------------------------------------------");
		Debug.Log("DEF.gOtherID : " + DEF.gOtherID);
		Debug.Log("-----------------------------------------------------");
		
		DEF.DEBUG(nOtherData);
		
		string[] read = nOtherData.Split('$');
		
		DEF.gOtherID = read[0];
		m_UINameOther.text = DEF.gOtherID;

		gOtherAutoType = int.Parse(read[1]);
		
		gOtherPoint = int.Parse(read[2]);
		gOtherRanking = int.Parse(read[3]);
		gOtherWin = int.Parse(read[4]);
		gOtherLose = int.Parse(read[5]);

		gOtherARROW = int.Parse(read[6]);
		gOtherARROW = gOtherARROW < 0 ? 0 : gOtherARROW;
		gOtherBOW = int.Parse(read[7]);
		gOtherBOW = gOtherBOW < 0 ? 0 : gOtherBOW;
		gOtherSHOES = int.Parse(read[8]);
		gOtherSHOES = gOtherSHOES < 0 ? 0 : gOtherSHOES;
		gOtherHELMET = int.Parse(read[9]);
		gOtherHELMET = gOtherHELMET < 0 ? 0 : gOtherHELMET;
		gOtherARMOR = int.Parse(read[10]);
		gOtherARMOR = gOtherARMOR < 0 ? 0 : gOtherARMOR;
		gOtherWING = int.Parse(read[11]);
		gOtherWING = gOtherWING < 0 ? 0 : gOtherWING;
		
		gOtherAutoType = 0;

		gapCount = 0;
		
		for(int i=0; i<6; i++)
		{
			// Hero entry: index+star+plus+level, then up to six weapon sort values. Only indices
			// from 0 to below LOCK_HERO_COUNT are shown; others count as empty slots.
			string[] ds = read[12+i].Split('+');
			
			int hIndex = int.Parse(ds[0]);
			gOtherHeroStarting[i] = hIndex;

			if(hIndex >= 0 && hIndex < DEF_Balancing_Hero.LOCK_HERO_COUNT)
			{
				int tStar = int.Parse(ds[1]);
				int tPlus = int.Parse(ds[2]);
				int tLevel = int.Parse(ds[3]);
				
				DEF.DEBUG("[STAR : " + tStar + "][PLUS : " + tPlus + "][LEVEL : " + tLevel + "]");
				
				DEF_Balancing_Hero.gHeroPVPInfo[hIndex].Init(hIndex, tLevel, tPlus, tStar, DEF_Balancing_Hero.getHeroWeaponSort(hIndex));
				
				DEF_Balancing_Hero.SetHeroByStar(m_OtherTeam[i], hIndex, DEF_Balancing_Hero.getHero(hIndex, true).STAR);

				m_OtherTeamStar[i].Refresh(DEF_Balancing_Hero.getHero(hIndex, true).STAR);
				
				m_OtherTeam[i].gameObject.SetActive(true);

				m_TempVec.Set(50f, 50f, 0f);
				m_TempVec = DEF_Balancing_Hero.CharactorResize(hIndex, m_TempVec, false);

				if(hIndex == 22 || hIndex == 23)
				{
					m_OtherTeam[i].transform.localScale = m_TempVec;
				}
				else
				{
					m_TempVec.Set(50f, 50f, 0f);
					m_OtherTeam[i].transform.localScale = m_TempVec;
				}

				for(int j=0; j<6; j++)
				{
					if(ds.Length > 4+j)
					{
						int w_sort = int.Parse(ds[4+j]);
						
						int sp_idx = -1;
						
						if(w_sort >= 0)
						{
							// Example: hero 4, weapon 2 gives sprite index 42. A negative sort
							// keeps -1.
							sp_idx = hIndex*10+j;
						}
						
						// Weapon slots are laid out six per hero slot, so slot i, weapon j is at
						// i*6+j. Missing fields load -1, -1.
						DEF_Balancing_Hero.gHeroPVPWeaponInfo[i*6+j].Load(w_sort, sp_idx);
					}
					else
					{
						DEF_Balancing_Hero.gHeroPVPWeaponInfo[i*6+j].Load(-1, -1);
					}
				}
			}
			else
			{
				gapCount += 45;
				
				m_OtherTeam[i].gameObject.SetActive(false);
				m_OtherTeamStar[i].gameObject.SetActive(false);
			}
		}
		
		// The optional blocks start right after the six hero fields (12 + 6 = 18). startNumber
		// then moves forward through each block in turn.
		int startNumber = 18;

		if(read.Length > startNumber)
		{
			for(int i=0; i<gOtherSTATE.Length; i++)
			{
				gOtherSTATE[i] = int.Parse(read[startNumber]);
				startNumber ++;
			}
		}

		if(read.Length > startNumber)
		{
			for(int i=0; i<5; i++)
			{
				gOtherRing[i] = int.Parse(read[startNumber]);
				startNumber ++;

				int name = gOtherRing[i];

				if(name < 0)
				{
					m_UIOtherRing[i].spriteName = string.Empty;
					m_UIOtherRingBack[i].spriteName = "grade_1";
				}
				else
				{
					m_UIOtherRing[i].spriteName = DEF_Balancing_Ring.getIconSprite(name);
					m_UIOtherRingBack[i].spriteName = DEF_Balancing_Ring.getIconBackSprite(name);
				}
			}
			
			m_UIOtherTeamRingGrid.Reposition();
		}

		// artifact
		if(read.Length > startNumber)
		{
			int artifactCount = int.Parse(read[startNumber]);
			startNumber ++;
			
			for(int i=0; i<gOtherArtifactList.Length; i++)
			{
				// Entries beyond the artifact count are filled with -1, so any earlier opponent's
				// artifacts are cleared.
				if(i < artifactCount)
				{
					gOtherArtifactList[i] = int.Parse(read[startNumber]);
					startNumber ++;
				}
				else
				{
					gOtherArtifactList[i] = -1;
				}
			}
		}

		// mission
		for(int i=0; i<m_UIOtherMission.Length; i++)
		{
			m_UIOtherMission[i].gameObject.SetActive(false);
		}
		
		if(read.Length > startNumber)
		{
			for(int i=0; i<gOtherMissionClear.Length; i++)
			{
				gOtherMissionClear[i] = int.Parse(read[startNumber]);
				startNumber ++;
			}
			
			int gapCount2 = 0;
			// Only the first 18 mission values are used, as six triples. The emblem priority is
			// the third value, then the second, then the first.
			for(int i=0; i<6; i++)
			{
				int over = gOtherMissionClear[i*3+0];
				int most = gOtherMissionClear[i*3+1];
				int strong = gOtherMissionClear[i*3+2];
				
				if(true && (over > 0 || most > 0 || strong > 0))
				{
					m_UIOtherMission[gapCount2].gameObject.SetActive(true);
					
					if(strong > 0)
					{
						m_UIOtherMission[gapCount2].spriteName = "ranking_emblem_12";
					}
					else if(most > 0)
					{
						m_UIOtherMission[gapCount2].spriteName = "ranking_emblem_10";
					}
					else if(over > 0)
					{
						m_UIOtherMission[gapCount2].spriteName = "ranking_emblem_11";
					}
					
					gapCount2 ++;
				}
			}
			
			m_UIOtherTeamMissionGrid.Reposition();
		}
		else
		{
			// Without a mission block, the player's own mission clears are copied into the
			// opponent array.
			for(int i=0; i<gOtherMissionClear.Length; i++)
			{
				gOtherMissionClear[i] = DEF.gHeroMissionClear[i];
			}
		}
		
		m_UIOtherTeam.Reposition();
		// Mirrors the player's layout. Example: two empty opponent slots give 90, so the team sits
		// at x = 474 and its stars at x = 170.
		m_TempVec.Set(564-gapCount, -156, 0);
		m_UIOtherTeam.transform.localPosition = m_TempVec;
		
		m_UIOtherTeamStarGrid.Reposition();
		m_TempVec.Set(80+gapCount, -186, 0);
		m_UIOtherTeamStarGrid.transform.localPosition = m_TempVec;

		// Overwrites the opponent record parsed from fields 2–5 with the values returned by the
		// ranking server.
		Network_GetMyInfo(DEF.gOtherID, true);

		// 순위 / 점수
		{
			int _rank = int.Parse(gMyRanking);

			m_TempStr.Remove(0, m_TempStr.Length);

			int _point = int.Parse(gMyPoint);

			// At 100 points or fewer only "(pointP)" is shown. Above that the rank is added in
			// front in a color tag. Example: 250 points at rank 12 shows the colored 12 and then
			// (250P).
			if(_point <= 100)
			{
				m_TempStr.Append("(");
			}
			else
			{
				m_TempStr.Append("[ffdd00]");
				m_TempStr.Append(_rank.ToString());
				m_TempStr.Append("위[-] (");
			}

			m_TempStr.Append(gMyPoint);
			m_TempStr.Append("P)");

			m_UINameMyInfo.text = m_TempStr.ToString();

			_rank = gOtherRanking;
			
			m_TempStr.Remove(0, m_TempStr.Length);

			if(gOtherPoint <= 100)
			{
				m_TempStr.Append("(");
			}
			else
			{
				m_TempStr.Append("[ffdd00]");
				m_TempStr.Append(_rank.ToString());
				m_TempStr.Append("위[-] (");
			}
			
			m_TempStr.Append(gOtherPoint);
			m_TempStr.Append("P)");
			
			m_UINameOtherInfo.text = m_TempStr.ToString();

			DEF.SAVE();
			DEF.SAVE_NOW();
		}
	}

	/// <summary>
	/// Sends the request and spins until it is done, so it blocks the calling frame. It returns the
	/// response body, or the error text in place of it. Both ID and opponent values go into the
	/// form.
	/// </summary>
	public static string Network_GetRankingPointFrom(string nID, string nWin, string nLose)
	{
		WWWForm wf = new WWWForm();
		
		wf.AddField("page", "sc_robin_pvp_refreshpoint");

		wf.AddField("phone", DEF.gInfo_TEL);
		wf.AddField("id", nID);
		wf.AddField("otherID", DEF.gOtherID);
		wf.AddField("otherPoint", gOtherPoint);
		
		wf.AddField("win", nWin);
		wf.AddField("lose", nLose);
		
		WWW w = new WWW("https://ranking-gate.example/sc_robin_gate", wf);
		
		while (!w.isDone){}
		
		if (w.error == null)
		{
			Debug.Log("GetRankingPointFromNetwork : " + w.text);

			return w.text;
		}
		else
		{
			return w.error;
		}
	}

	/// <summary>
	/// Passes NO for both win and lose. A reply starting with OK has every OK removed and is split
	/// on '$', with fields 1–6 used: win, lose, point, ranking, total, version. The player's fields
	/// are stored as strings and the opponent's are parsed to int.
	/// </summary>
	public bool Network_GetMyInfo(string nID, bool nOther)
	{
		string r = Network_GetRankingPointFrom(nID, "NO", "NO");
		
		if(r.StartsWith("OK"))
		{
			r = r.Replace("OK", string.Empty);
			
			string[] c = r.Split('$');
			
			if(!nOther)
			{
				gMyWin = c[1];
				gMyLose = c[2];
				gMyPoint = c[3];
				gMyRanking = c[4];
				gMyTotal = c[5];
				gMyPVPVer = int.Parse(c[6]);
			}
			else
			{
				gOtherWin = int.Parse(c[1]);
				gOtherLose = int.Parse(c[2]);
				gOtherPoint = int.Parse(c[3]);
				gOtherRanking = int.Parse(c[4]);
				gOtherTotal = int.Parse(c[5]);
				gOtherPVPVer = int.Parse(c[6]);
			}
			
			DEF.DEBUG("Ranking Info : " + r);
			
			return true;
		}
		
		Debug.Log("Ranking Info Error: " + r);
		return false;
	}
	

	/// <summary>
	/// Tickets cap at 10 with one added per hour (3600000 ms). At the cap the timer is set to -1,
	/// and the next call below the cap starts a fresh hour from the current server time.
	/// </summary>
	public void UpdateTicket()
	{
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(DEF.HeroTicket);
		m_TempStr.Append(" / ");
		m_TempStr.Append(10);
		
		m_UICount.text = m_TempStr.ToString();

		if(DEF.HeroTicket >= 10)
		{
			DEF.gHeroTicketTime = -1;

			m_UICountTime.text = "MAX";

			if(DEF.HeroTicket > 10)
			{
				DEF.HeroTicket = 10;
			}
		}
		else
		{
			if(DEF.gHeroTicketTime > 0)
			{
				float tempTime = DEF.gHeroTicketTime-DEF.gServerTime;
				float sec = tempTime * 0.001f;

				if((long)sec > 0)
				{
					m_UICountTime.text = DEF.GetIngTimeFormat((long)sec, false);
				}
				else
				{
					// Example: 7 tickets, with the server 9000000 ms past the timer, gives
					// 9000000/3600000 + 1 = 3. That makes 10 tickets, and the timer moves forward
					// 3 hours to half an hour ahead.
					long waitTime = (DEF.gServerTime-DEF.gHeroTicketTime)/3600000L + 1;
					DEF.HeroTicket += waitTime;
					DEF.HeroTicket = DEF.HeroTicket > 10 ? 10 : DEF.HeroTicket;

					DEF.DEBUG("Make Ticket : " + waitTime);
					
					DEF.gHeroTicketTime += 3600000L * waitTime;

					DEF.SAVE();DEF.SAVE_NOW();
				}
			}
			else
			{
				DEF.gHeroTicketTime = DEF.gServerTime+3600000L;
			}
		}
	}

	/// <summary>
	/// A null from the formatter is shown as FINISH on both this popup and the ranking subpanel;
	/// any other result is copied to both.
	/// </summary>
	public void UpdateFinishTime()
	{
		m_FinishTime = DEF.GetIngTimeFormat((gPVPVerEndTime-DEF.gServerTime)/1000, false);
		
		if(m_FinishTime == null)
		{
			m_UIFinishTime.text = "FINISH";
			m_POPPvP.SetTimeText("FINISH");
		}
		else
		{
			m_UIFinishTime.text = m_FinishTime;
			m_POPPvP.SetTimeText(m_FinishTime);
		}
	}

	/// <summary>
	/// Passing true counts a refresh, except the first counted load after Open, which only clears
	/// m_OpenRefresh. The price label is hidden while the counter is below 1.
	/// </summary>
	void RefreshCashButton(bool nCounting)
	{
		if(nCounting)
		{
			if(m_OpenRefresh)
			{
				m_OpenRefresh = false;
			}
			else
			{
				DEF.gRefreshPVP ++;
			}
		}
		
		if(DEF.gRefreshPVP < 1)
		{
			m_UIRefreshCash.gameObject.SetActive(false);
		}
		else
		{
			m_UIRefreshCash.gameObject.SetActive(true);
			
			m_UIRefreshCash.text = GetRefreshCash().ToString();
		}
	}

	/// <summary>
	/// 50 cash per refresh counted, capped at 300. Example: 3 refreshes cost 150, and 7 would be
	/// 350, so they cost 300.
	/// </summary>
	int GetRefreshCash()
	{
		int v = DEF.gRefreshPVP * 50;
		v = v > 300 ? 300 : v;

		return v;
	}
}
