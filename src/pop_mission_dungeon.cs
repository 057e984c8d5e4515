/*
 * Drives the mission dungeon popup. Init wires up child widgets and builds the level icon grid.
 * Open and Refresh paint the six starting-hero slots and the team mission emblems. The click
 * handlers move the level focus, start a run by ticket or by cash, reroll the starting list and
 * hand reward claims to the child reward popup. All game state lives in static DEF fields, and
 * each handler that changes it calls DEF.SAVE then DEF.SAVE_NOW, while FixedUpdate polls DEF to
 * show the ticket cooldown and the daily reset countdown. Init must run before any other member,
 * because every widget field is null until then.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/********************************************************/
/* 임무 던젼 팝업 */
/********************************************************/
public class pop_mission_dungeon : MonoBehaviour {
    /// <summary>
    /// Pop animation on this object; it is set in Init and replayed by Open.
    /// </summary>
    private pop_motion m_UIPOP;
    /// <summary>
    /// Child popup that FixedUpdate plays when the daily countdown has run out, and hides again
    /// once a new day time lies in the future.
    /// </summary>
    private pop_motion m_UIPOPRefresh;
    private page_stage m_PageStage;
    /// <summary>
    /// The five slot arrays are indexed by starting slot 0 to 5, matching
    /// DEF.gModeMissionDungeonStarting and the children starting_1 to starting_6.
    /// </summary>
    private UISprite[] m_UIIcon = new UISprite[6];
    private UILabel[] m_UIText = new UILabel[6];
    private UILabel[] m_UIPlus = new UILabel[6];
    private Icon_star[] m_UIStar = new Icon_star[6];
    private UISprite[] m_UILock = new UISprite[6];
    private UISprite m_UIFocus;
    private UISprite m_UIFocusJewel;
    private UILabel m_UIFocusLevel;
    /// <summary>
    /// Thirty clones of the level icon template, each given its index in Init.
    /// </summary>
    private scroll_icon_missiondungeon_lv[] m_UILevel = new scroll_icon_missiondungeon_lv[30];
    private UISprite m_UITicketButton;
    private UILabel m_UITicketTime;
    private UILabel m_UIDayTime;
    private UILabel m_UIPercentWeapon;
    private UILabel m_UIPercentRing;
    private UILabel m_UINetwork;
    private UILabel m_UINetworkError;
    /// <summary>
    /// Emblem slots in the team mission grid, found by child names 1 to 10; Open fills them from
    /// the front.
    /// </summary>
    private UISprite[] m_UIMyMission = new UISprite[10];
    public pop_alert m_POPAlert;
    private UILabel m_UIMyTeamMissionEmpty;
    private UIGrid m_UIMyTeamMissionGrid;
    /// <summary>
    /// Reused scratch buffers, so RefreshFocus, Refresh and FixedUpdate build positions and strings
    /// without new allocations on each call.
    /// </summary>
    private Vector3 m_TempVec = new Vector3();
    private StringBuilder m_TempStr = new StringBuilder();
    private pop_mission_dungeon_reward m_POPReward = null;
    public void Open() {
        MyCheckTime.GetInstance ().getServerTime (true);
		m_UIPOP.Play();
		m_UIFocus.GetComponent<MotionEffect>().StartMotion(MotionEffect.TYPE.ZERO_BIG_ZERO);
		Refresh();

		// Counts the emblems placed so far and doubles as the index of the next free slot.
		int nMyTeam = 0;
		m_UIMyTeamMissionEmpty.gameObject.SetActive(false);
		// All slots are hidden first, so emblems from an earlier opening do not stay on screen.
		for (int n = 0; n < m_UIMyMission.Length; n++)
		{
			m_UIMyMission[n].gameObject.SetActive(false);
		}
		for (int n = 0; n < m_UIMyMission.Length; n++)
		{
			// Only the first six mission indices are queried, so at most six of the ten slots can
			// show an emblem.
			if (n < 6)
			{
				int nHeroSorting = DEF_Balancing_Hero_Mission.GetListMissionMin(n);
				// Values 3, 4 and 5 pick emblems 10, 11 and 12; a value above 5 still activates a
				// slot but keeps whatever sprite it already had.
				if (nHeroSorting >= 3)
				{
					m_UIMyMission[nMyTeam].gameObject.SetActive(true);
					if (nHeroSorting == 3)
					{
						m_UIMyMission[nMyTeam].spriteName = "ranking_emblem_10";
					}
					else if (nHeroSorting == 4)
					{
						m_UIMyMission[nMyTeam].spriteName = "ranking_emblem_11";
					}
					else if (nHeroSorting == 5)
					{
						m_UIMyMission[nMyTeam].spriteName = "ranking_emblem_12";
					}
					nMyTeam++;
				}
			}
		}
		// Repositions after the activation changes so the visible emblems pack together in the
		// grid.
		m_UIMyTeamMissionGrid.Reposition();
		if (nMyTeam == 0)
		{
			m_UIMyTeamMissionEmpty.gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// Paints each starting slot from DEF.gModeMissionDungeonStarting. A mode index below
    /// DEF.gHeroOpen is drawn as an owned hero and any other as a locked silhouette; the level grid
    /// and focus are then redrawn.
    /// </summary>
    private void Refresh() {
		for (int n = 0; n < m_UIIcon.Length; n++) {
			// Unlocked case: the shared hero icon helper fills the icon, stars and plus label, and
			// the black tint, text and lock left by an earlier locked draw are cleared.
			if (DEF.gModeMissionDungeonStarting[n]<DEF.gHeroOpen) {
				DEF_Balancing_Hero.RefreshIcon(DEF.gModeMissionDungeonStarting[n], m_UIIcon[n], m_UIStar[n], m_UIPlus[n], false);
				m_UIIcon[n].color = DEF.COLOR(255, 255, 255);
				m_UIText[n].text = string.Empty;
				m_UILock[n].gameObject.SetActive(false);
			}
			else {
                int nMode = DEF.gModeMissionDungeonStarting[n];
                // Locked case: while the best stage is below the hero's opening stage, red text
                // names the stage to clear; otherwise yellow ready text is shown.
                if (DEF.HeroBestHeroMode < DEF_Balancing_Hero.OpenStage(nMode))
                {
                    m_UIText[n].color = DEF.COLOR(255, 0, 0);
                    m_UIText[n].text = RootGlobal.GetString(RootGlobal.TAG.TEXT_LOCK_STATG).Replace("[%]", DEF_Balancing_Hero.OpenStage(nMode).ToString());
                }
                else
                {
                    m_UIText[n].color = DEF.COLOR(255, 255, 0);
                    m_UIText[n].text = RootGlobal.GetString(RootGlobal.TAG.TEXT_OPEN_READY);
                }
				// Builds the sprite name from the mode index plus one, so mode 6 gives hero_7,
				// then tints it black and shows no stars.
				m_TempStr.Remove(0, m_TempStr.Length);
				m_TempStr.Append("hero_");
				m_TempStr.Append(nMode + 1);
				m_UIIcon[n].spriteName = m_TempStr.ToString();
				m_UIIcon[n].color = DEF.COLOR(0, 0, 0);
				m_UIStar[n].Refresh(0);
				m_UIPlus[n].text = string.Empty;
                m_UILock[n].gameObject.SetActive(true);
            }
		}
		RefreshLevel();
    }

	public void OnClick_Level_Left()
	{
		// Focus never drops below level index 0.
		if (DEF.gMissionDungeonLevelFocus > 0)
		{
			DEF.gMissionDungeonLevelFocus--;
			RefreshFocus();
		}
	}

	public void OnClick_Level_Right()
	{
		// Focus stops at index 19 and never passes DEF.gMissionDungeonLevel, so only levels
		// already reached can be selected.
		if (DEF.gMissionDungeonLevelFocus >= 19) return;
		if (DEF.gMissionDungeonLevelFocus < DEF.gMissionDungeonLevel) {
			DEF.gMissionDungeonLevelFocus++;
			RefreshFocus();
		}
	}

	public void OnClick_Start() {
		// Slot 0 must hold an opened hero. Each reroll set lists its smallest mode index first.
		if (DEF.gModeMissionDungeonStarting[0] >= DEF.gHeroOpen) {
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_HERO));																	//	팝업 리턴
			return;
		}

		// Runs only when no cooldown is pending and a ticket remains; otherwise the click does
		// nothing and shows no alert.
		if (DEF.gMissionDungeonTicketTime<=0 && DEF.gMissionDungeonTicket>0) {
			DEF.gAutoTicket = 0;
			page_stage.gAutoTicketMax = 0;
			gameObject.SetActive(false);
			m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, true, true, false);							//	스테이지 시작
			DEF.gMissionDungeonTicket--;
			// Spending the last ticket starts the cooldown at 1,800,000 server-time units ahead.
			// FixedUpdate counts it down and refills the tickets to three when it expires.
			if (DEF.gMissionDungeonTicket <= 0) {
				DEF.gMissionDungeonTicketTime = DEF.gServerTime + 1800000;
			}
			DEF.SAVE();
			DEF.SAVE_NOW();
			//	파이어베이스
			MyFirebase.Log("MissionDungeon", "{\"Level\":\"" + DEF.gMissionDungeonLevelFocus + "\"}");
		}
	}

	public void OnClick_Cash() {
		if (DEF.gModeMissionDungeonStarting[0] >= DEF.gHeroOpen) {
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_HERO));																	//	팝업 리턴
			return;
		}

		// The cash path skips the ticket and cooldown checks entirely; it needs at least 100 and
		// passes -100 to DEF.UseCash.
		if (DEF.Cash >= 100) {
			DEF.UseCash(-100);
			DEF.gAutoTicket = 0;
			page_stage.gAutoTicketMax = 0;
			gameObject.SetActive(false);
			m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, true, true, false);							//	스테이지 시작
			DEF.SAVE();
			DEF.SAVE_NOW();
			//	파이어베이스
			MyFirebase.Log("MissionDungeon_Cash", "{\"Level\":\"" + DEF.gMissionDungeonLevelFocus + "\"}");
		} else {
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
		}
	}

	public void OnClick_Refresh() {
		//	일몰시간 갱신
		//	랜덤 시작목록 생성
		switch (Random.Range(0, 100) % 4) {
			case 0:
				DEF.gModeMissionDungeonStarting[0] = 0;
				DEF.gModeMissionDungeonStarting[1] = 6;
				DEF.gModeMissionDungeonStarting[2] = 9;
				DEF.gModeMissionDungeonStarting[3] = 14;
				DEF.gModeMissionDungeonStarting[4] = 20;
				DEF.gModeMissionDungeonStarting[5] = 22;
				break;
			case 1:
				DEF.gModeMissionDungeonStarting[0] = 1;
				DEF.gModeMissionDungeonStarting[1] = 5;
				DEF.gModeMissionDungeonStarting[2] = 10;
				DEF.gModeMissionDungeonStarting[3] = 16;
				DEF.gModeMissionDungeonStarting[4] = 17;
				DEF.gModeMissionDungeonStarting[5] = 19;
				break;
			case 2:
				DEF.gModeMissionDungeonStarting[0] = 2;
				DEF.gModeMissionDungeonStarting[1] = 7;
				DEF.gModeMissionDungeonStarting[2] = 8;
				DEF.gModeMissionDungeonStarting[3] = 13;
				DEF.gModeMissionDungeonStarting[4] = 15;
				DEF.gModeMissionDungeonStarting[5] = 23;
				break;
			case 3:
				DEF.gModeMissionDungeonStarting[0] = 3;
				DEF.gModeMissionDungeonStarting[1] = 4;
				DEF.gModeMissionDungeonStarting[2] = 11;
				DEF.gModeMissionDungeonStarting[3] = 12;
				DEF.gModeMissionDungeonStarting[4] = 18;
				DEF.gModeMissionDungeonStarting[5] = 21;
				break;
		}
		// The next refresh point is DEF.gServerTimeBase plus 86,400,000, which FixedUpdate
		// compares against DEF.gServerTime.
		DEF.gMissionDungeonDayTime = DEF.gServerTimeBase + 86400000;
		//	레벨초기화
		DEF.gMissionDungeonLevelFocus = 0;
		DEF.gMissionDungeonLevel = 0;
		// All reward flags are cleared, then index 5 and above are set to 1. After a reroll,
		// levels 6 onward hold an unclaimed reward and levels 1 to 5 hold none.
		for (int n = 0; n < DEF.gMissionDungeonReward.Length; n++) {
			DEF.gMissionDungeonReward[n] = 0;
		}
		for (int n=5; n<DEF.gMissionDungeonReward.Length; n++) {
			DEF.gMissionDungeonReward[n] = 1;
		}
		DEF.SAVE();
		DEF.SAVE_NOW();
		Refresh();
	}

	public void OnClick_Close() {
		gameObject.SetActive(false);
		// Hands control back to the stage page's hero view after hiding.
		m_PageStage.OnClick_GoHero();
	}

	/// <summary>
	/// Moves the focus frame onto the cell of the focused level in a ten-wide grid with 60-unit
	/// spacing. Level index 13 gives x = -264 + 3*60 = -84 and y = 57 - 1*60 = -3. The jewel shows
	/// while that level's reward flag is above zero.
	/// </summary>
	private void RefreshFocus() {
		m_TempVec = m_UIFocus.transform.localPosition;
		m_TempVec.x = -264 + DEF.gMissionDungeonLevelFocus % 10 * 60;
		m_TempVec.y = 57 - DEF.gMissionDungeonLevelFocus / 10 * 60;
		m_UIFocus.transform.localPosition = m_TempVec;
		// The label is one-based, so index 13 reads 14.
		m_UIFocusLevel.text = (DEF.gMissionDungeonLevelFocus + 1).ToString();
		m_UIFocusJewel.gameObject.SetActive(false);
		if (DEF.gMissionDungeonReward[DEF.gMissionDungeonLevelFocus] > 0) {
			m_UIFocusJewel.gameObject.SetActive(true);
		}
		// Drop rate texts come from DEF_Balancing and are redrawn on every focus move.
		m_UIPercentWeapon.text = DEF_Balancing.getMissionDungeonPercentWeaponText();
		m_UIPercentRing.text = DEF_Balancing.getMissionDungeonPercentRingText();
	}

	/********************************************************/
	/* 보상 받기 구분 */
	/********************************************************/
	public void OnClick_GetReward(int nIndex) {
		// The reward popup uses nIndex directly as the index into DEF.gMissionDungeonReward and
		// claims it as it opens.
		m_POPReward.Open(nIndex);
	}

	/// <summary>
	/// Public so the reward popup can redraw the thirty icons and the focus after a claim.
	/// </summary>
	public void RefreshLevel() {
		for (int n=0; n<m_UILevel.Length; n++) {
			m_UILevel[n].Refresh();
		}
		RefreshFocus();
	}
	/********************************************************/
	/* 초기화 */
	/********************************************************/
	public void Init(page_stage nPageStage) {
        // Every widget is found by a fixed child path. A missing child makes Find return null and
        // the next call throw, so the prefab hierarchy must match these names.
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_PageStage = nPageStage;
        m_UIIcon[0] = transform.Find("pop").Find("Grid").Find("starting_1").Find("icon").GetComponent<UISprite>();
        m_UIIcon[1] = transform.Find("pop").Find("Grid").Find("starting_2").Find("icon").GetComponent<UISprite>();
        m_UIIcon[2] = transform.Find("pop").Find("Grid").Find("starting_3").Find("icon").GetComponent<UISprite>();
        m_UIIcon[3] = transform.Find("pop").Find("Grid").Find("starting_4").Find("icon").GetComponent<UISprite>();
        m_UIIcon[4] = transform.Find("pop").Find("Grid").Find("starting_5").Find("icon").GetComponent<UISprite>();
        m_UIIcon[5] = transform.Find("pop").Find("Grid").Find("starting_6").Find("icon").GetComponent<UISprite>();
        m_UIText[0] = transform.Find("pop").Find("Grid").Find("starting_1").Find("text").GetComponent<UILabel>();
        m_UIText[1] = transform.Find("pop").Find("Grid").Find("starting_2").Find("text").GetComponent<UILabel>();
        m_UIText[2] = transform.Find("pop").Find("Grid").Find("starting_3").Find("text").GetComponent<UILabel>();
        m_UIText[3] = transform.Find("pop").Find("Grid").Find("starting_4").Find("text").GetComponent<UILabel>();
        m_UIText[4] = transform.Find("pop").Find("Grid").Find("starting_5").Find("text").GetComponent<UILabel>();
        m_UIText[5] = transform.Find("pop").Find("Grid").Find("starting_6").Find("text").GetComponent<UILabel>();
        m_UIPlus[0] = transform.Find("pop").Find("Grid").Find("starting_1").Find("plus").GetComponent<UILabel>();
        m_UIPlus[1] = transform.Find("pop").Find("Grid").Find("starting_2").Find("plus").GetComponent<UILabel>();
        m_UIPlus[2] = transform.Find("pop").Find("Grid").Find("starting_3").Find("plus").GetComponent<UILabel>();
        m_UIPlus[3] = transform.Find("pop").Find("Grid").Find("starting_4").Find("plus").GetComponent<UILabel>();
        m_UIPlus[4] = transform.Find("pop").Find("Grid").Find("starting_5").Find("plus").GetComponent<UILabel>();
        m_UIPlus[5] = transform.Find("pop").Find("Grid").Find("starting_6").Find("plus").GetComponent<UILabel>();
        m_UIStar[0] = transform.Find("pop").Find("Grid").Find("starting_1").Find("Icon_star").GetComponent<Icon_star>();
        // Each star widget is initialised right after lookup, before Refresh draws into it.
        m_UIStar[0].Init();
        m_UIStar[1] = transform.Find("pop").Find("Grid").Find("starting_2").Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar[1].Init();
        m_UIStar[2] = transform.Find("pop").Find("Grid").Find("starting_3").Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar[2].Init();
        m_UIStar[3] = transform.Find("pop").Find("Grid").Find("starting_4").Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar[3].Init();
        m_UIStar[4] = transform.Find("pop").Find("Grid").Find("starting_5").Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar[4].Init();
        m_UIStar[5] = transform.Find("pop").Find("Grid").Find("starting_6").Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar[5].Init();
        m_UILock[0] = transform.Find("pop").Find("Grid").Find("starting_1").Find("lock").GetComponent<UISprite>();
        m_UILock[1] = transform.Find("pop").Find("Grid").Find("starting_2").Find("lock").GetComponent<UISprite>();
        m_UILock[2] = transform.Find("pop").Find("Grid").Find("starting_3").Find("lock").GetComponent<UISprite>();
        m_UILock[3] = transform.Find("pop").Find("Grid").Find("starting_4").Find("lock").GetComponent<UISprite>();
        m_UILock[4] = transform.Find("pop").Find("Grid").Find("starting_5").Find("lock").GetComponent<UISprite>();
        m_UILock[5] = transform.Find("pop").Find("Grid").Find("starting_6").Find("lock").GetComponent<UISprite>();
        m_UIFocus = transform.Find("pop").Find("focus").GetComponent<UISprite>();
        m_UIFocusJewel = m_UIFocus.transform.Find("jewel").GetComponent<UISprite>();
        m_UIFocusLevel = m_UIFocus.transform.Find("level").GetComponent<UILabel>();
        scroll_icon_missiondungeon_lv nLevelBase = transform.Find("pop").Find("level").Find("scroll_icon_missiondungeon_lv").GetComponent<scroll_icon_missiondungeon_lv>();
        for (int n = 0; n < m_UILevel.Length; n++) {
            // Clones the template under the same parent thirty times, resets each scale to one and
            // gives each clone this popup and its index. The template is then hidden so only the
            // clones show.
            m_UILevel[n] = Instantiate(nLevelBase, nLevelBase.transform.position, Quaternion.identity) as scroll_icon_missiondungeon_lv;
            m_UILevel[n].transform.parent = nLevelBase.transform.parent;
            m_UILevel[n].transform.localScale = new Vector3(1, 1, 1);
            m_UILevel[n].gameObject.SetActive(true);
            m_UILevel[n].Init(this, n);
        }
        nLevelBase.gameObject.SetActive(false);
		m_UITicketButton = transform.Find("pop").Find("ticket").Find("button").GetComponent<UISprite>();
		m_UITicketTime = transform.Find("pop").Find("ticket").Find("time").GetComponent<UILabel>();
        m_UIDayTime = transform.Find("pop").Find("time").GetComponent<UILabel>();
        m_UIPOPRefresh = transform.Find("pop").Find("pop_refresh").GetComponent<pop_motion>();
        m_UINetwork = m_UIPOPRefresh.transform.Find("network").GetComponent<UILabel>();
        m_UINetworkError = m_UIPOPRefresh.transform.Find("network_error").GetComponent<UILabel>();
        m_UIPercentWeapon = transform.Find("pop").Find("percent_weapon").GetComponent<UILabel>();
        m_UIPercentRing = transform.Find("pop").Find("percent_ring").GetComponent<UILabel>();
		
		m_UIMyTeamMissionEmpty = transform.Find("pop").Find("Empty_mission").GetComponent<UILabel>();
		m_UIMyTeamMissionGrid = transform.Find("pop").Find("Grid_mission").GetComponent<UIGrid>();
		for (int n = 0; n < m_UIMyMission.Length; n++) {
			m_UIMyMission[n] = m_UIMyTeamMissionGrid.transform.Find((n+1).ToString()).GetComponent<UISprite>();
		}

        // The reward popup is a child object and gets a back reference so it can call
        // RefreshLevel.
        m_POPReward = transform.Find("pop_mission_dungeon_reward").GetComponent<pop_mission_dungeon_reward>();
        m_POPReward.Init(this);
	}

    /// <summary>
    /// Polls DEF on every physics step with no change tracking, so the labels always follow the
    /// current values.
    /// </summary>
    private void FixedUpdate() {
		// With no cooldown, the label shows the remaining tickets out of three in white, for
		// example 2 / 3.
		if (DEF.gMissionDungeonTicketTime <= 0) {
			m_UITicketTime.color = DEF.COLOR(255, 255, 255);
			m_UITicketButton.spriteName = "button_1";
			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append(DEF.gMissionDungeonTicket);
			m_TempStr.Append(" / 3");
			m_UITicketTime.text = m_TempStr.ToString();
		}
		else {
			m_UITicketButton.spriteName = "button_3";

			// The difference is scaled by 0.001 and truncated. Once it is no longer positive, the
			// cooldown ends and the tickets refill to 3, which the next step shows as 3 / 3.
			long nDiffTime = (long)((DEF.gMissionDungeonTicketTime - DEF.gServerTime) * 0.001f);
			if (nDiffTime > 0) {
				m_UITicketTime.color = DEF.COLOR(255, 0, 0);
				m_UITicketTime.text = DEF.GetIngTimeFormat(nDiffTime, false);
			} else {
				DEF.gMissionDungeonTicketTime = 0;
				DEF.gMissionDungeonTicket = 3;
			}
		}
		// The day countdown works the same way. At zero the refresh popup plays, guarded by
		// activeSelf so Play and its scale bounce do not restart on every step, and the label
		// holds at 24:00:00.
		long nDiffTime2 = (long)((DEF.gMissionDungeonDayTime - DEF.gServerTime) * 0.001f);
		if (nDiffTime2 > 0) {
			if (m_UIPOPRefresh.gameObject.activeSelf) {
                m_UIPOPRefresh.gameObject.SetActive(false);
			}
			m_UIDayTime.text = DEF.GetIngTimeFormat(nDiffTime2, false);
		} else {
			if (m_UIPOPRefresh.gameObject.activeSelf==false) {
				m_UIPOPRefresh.Play();
			}
			m_UIDayTime.text = "24:00:00";
		}
    }
}
