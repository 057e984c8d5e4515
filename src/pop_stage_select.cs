/*
 * Popup where the player picks a stage relative to their best record and chooses between a normal
 * start and auto-battle options. Init caches widgets by child path, initializes the skill popup
 * and passes itself to the video-confirm popup. Open refreshes the mission emblems and the text.
 * The arrow handlers move the shared DEF.HeroFocusHeroMode within a window running from 200 below
 * to MAX_JUMP above DEF.HeroBestHeroMode. RefreshText then redraws the labels and shows either the
 * start button (focus at or above best) or the auto-battle buttons (focus below best). While
 * active, FixedUpdate keeps the skill icons and the hero-ticket countdown current.
 */
using UnityEngine;

public class pop_stage_select : MonoBehaviour
{
    /// <summary>
    /// Furthest the focus may move past the best stage; with best 100, the right arrows stop at
    /// 129.
    /// </summary>
    private const int MAX_JUMP = 29;
    /// <summary>
    /// Absolute ceiling for the focus stage, applied after the MAX_JUMP clamp.
    /// </summary>
    private const int MAX_STAGE = 1800;
    public static int gAutoSort = 0;
    public static int gDouble = 0;

    public pop_alert m_POPAlert;

    private page_stage m_PageStage;
    private pop_confirm_auto m_POPConfirm;
    private pop_motion m_UIPOP;
    private pop_skill m_UIPOPSkill;
    private UILabel m_UIBestStage;
    private UILabel m_UINowStage;
    private UILabel m_UIGabStage;
    private UILabel m_UINowStageWeapon;
    private UILabel m_UIJump;
    private bool m_StageJump;

    private button_motion m_UIArrowLeft;
    private button_motion m_UIArrowRight;
    private button_motion m_UIArrowLeft10;
    private button_motion m_UIArrowRight10;
    private UISprite m_UIArrowRightNew;
    private UISprite m_UIGrade;
    private UISprite m_UIGradeGage;

    private UILabel[] m_UISkillTime = new UILabel[4];
    private UISprite[] m_UISkillIcon = new UISprite[4];
    private UISprite m_UIButtonStart;
    private UILabel m_UIStartReward;
    private UILabel m_UIStartRewardGold;
    private UISprite m_UIButtonAuto_Start;
    private UILabel m_UIAutoTip;
    private UISprite m_UIButtonAuto_Free;
    private UISprite m_UIButtonAuto_Free_500;
    private UISprite m_UIButtonAuto_Free_Infinity;
    private UISprite m_UIButtonAuto_Video;
    private UISprite m_UIButtonAuto_Fast;
    private UISprite m_UIButtonAuto_Big;
    
    private UISprite m_UITypeA;
    private UISprite m_UITypeB;
    private UISprite m_UITypeA_Focus;
    private UISprite m_UITypeB_Focus;

    private UILabel m_UICount;
    private UILabel m_UICountTime;
    public pop_hero_ticketbuy m_POPHeroTicket;

    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
    private Vector3 m_TempVec = new Vector3();

    private pop_confirm_video m_POPConfirmVideo;
    private UILabel m_UI50Count;

    private UISprite m_UIInfinityButton;
    private UISprite m_UIInfinityLock;

    private UILabel m_UIMyTeamMissionEmpty;
    private UISprite[] m_UIMyMission = new UISprite[10];
    private UIGrid m_UIMyTeamMissionGrid;

    private int m_OverAlert = 0;

    public void Open()
    {
        MyCheckTime.GetInstance().getServerTime(true);
        m_OverAlert = 0;

        gameObject.SetActive(true);
        m_UIPOP.Play();
        RefreshText();

        MyAdmob.GetInstance().HiddenBanner();

        // t_Count is the next free emblem slot, so the visible emblems pack from slot 0 whichever
        // missions qualify.
        int t_Count = 0;
        m_UIMyTeamMissionEmpty.gameObject.SetActive(false);
        for(int i=0; i<m_UIMyMission.Length; ++i)
        {
            m_UIMyMission[i].gameObject.SetActive(false);
        }

        // Only mission indices 0 to 5 are checked, so at most six of the ten slots can be shown.
        for(int i=0; i<m_UIMyMission.Length;++i)
        {
            if(i<6)
            {
                int t_Emblem = DEF_Balancing_Hero_Mission.GetListMissionMin(i);
                // A minimum below 3 earns no emblem; 3, 4 and 5 select sprites _10, _11 and _12.
                if (t_Emblem >= 3)
                {
                    m_UIMyMission[t_Count].gameObject.SetActive(true);
                    if(t_Emblem == 3)
                    {
                        m_UIMyMission[t_Count].spriteName = "ranking_emblem_10";
                    }
                    else if (t_Emblem == 4)
                    {
                        m_UIMyMission[t_Count].spriteName = "ranking_emblem_11";
                    }
                    else if (t_Emblem == 5)
                    {
                        m_UIMyMission[t_Count].spriteName = "ranking_emblem_12";
                    }
                    t_Count++;
                }
            }
        }

        // Reposition runs after the slots are toggled so the grid lays out only the active
        // children.
        m_UIMyTeamMissionGrid.Reposition();

        if (t_Count == 0)
        {
            m_UIMyTeamMissionEmpty.gameObject.SetActive(true);
        }
    }

    public void OnClick_Left()
    {
        // The guard stops at stage 1. The result is then clamped to best minus 200 and to 1. For
        // example, with best 500 and focus 300, stepping to 299 is clamped back to 300.
        if (DEF.HeroFocusHeroMode > 1)
        {
            DEF.HeroFocusHeroMode--;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode < DEF.HeroBestHeroMode - 200 ? DEF.HeroBestHeroMode - 200 : DEF.HeroFocusHeroMode;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode < 1	? 1 : DEF.HeroFocusHeroMode;
            RefreshText();
        }
    }

    public void OnClick_Left_10()
    {
        if (DEF.HeroFocusHeroMode > 1)
        {
            // With best 50 and focus 5, subtracting 10 gives -5, which is above best minus 200
            // (-150), so only the floor of 1 applies.
            DEF.HeroFocusHeroMode -= 10;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode < DEF.HeroBestHeroMode - 200 ? DEF.HeroBestHeroMode - 200 : DEF.HeroFocusHeroMode;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode < 1	? 1 : DEF.HeroFocusHeroMode;
            RefreshText();
        }
    }

    public void OnClick_Right()
    {
        // Unlike the left handlers, RefreshText runs even when the focus is already at MAX_STAGE.
        // The clamp to best plus MAX_JUMP comes first: with best 100 and focus 125, adding 10
        // gives 135, which becomes 129.
        if (DEF.HeroFocusHeroMode < MAX_STAGE)
        {
            DEF.HeroFocusHeroMode++;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode > DEF.HeroBestHeroMode + MAX_JUMP ? DEF.HeroBestHeroMode + MAX_JUMP : DEF.HeroFocusHeroMode;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode > MAX_STAGE ? MAX_STAGE : DEF.HeroFocusHeroMode;
        }
        RefreshText();
    }

    public void OnClick_Right_10()
    {
        if (DEF.HeroFocusHeroMode < MAX_STAGE)
        {
            // With best 100 and focus 125, the result is 135, which the next line clamps to 129.
            DEF.HeroFocusHeroMode += 10;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode > DEF.HeroBestHeroMode + MAX_JUMP ? DEF.HeroBestHeroMode + MAX_JUMP : DEF.HeroFocusHeroMode;
            DEF.HeroFocusHeroMode = DEF.HeroFocusHeroMode > MAX_STAGE ? MAX_STAGE : DEF.HeroFocusHeroMode;
        }
        RefreshText();
    }

    public void OnClick_Jump()
    {
        // Flips between the single-step and ten-step arrow pairs.
        m_StageJump = !m_StageJump ? true : false;
        RefreshText();
    }

    private void RefreshJump()
    {
        // Only one arrow pair is shown and animated. RefreshText runs this first, then hides the
        // arrows at the bounds, so this order must be kept.
        if (m_StageJump)
        {
            m_UIJump.text = "+10";
            m_UIArrowLeft.gameObject.SetActive(false);
            m_UIArrowRight.gameObject.SetActive(false);
            m_UIArrowLeft10.gameObject.SetActive(true);
            m_UIArrowRight10.gameObject.SetActive(true);

            m_UIArrowLeft10.Play();
            m_UIArrowRight10.Play();
        }
        else
        {
            m_UIJump.text = "+1";
            m_UIArrowLeft.gameObject.SetActive(true);
            m_UIArrowRight.gameObject.SetActive(true);
            m_UIArrowLeft10.gameObject.SetActive(false);
            m_UIArrowRight10.gameObject.SetActive(false);

            m_UIArrowLeft.Play();
            m_UIArrowRight.Play();
        }
    }

    private void RefreshText()
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        // NGUI colour tags: a stage below the best is drawn red, and any other stage green.
        if (DEF.HeroFocusHeroMode < DEF.HeroBestHeroMode)
        {
            m_TempStr.Append("[ff0000]");
            m_TempStr.Append(DEF.HeroFocusHeroMode.ToString());
        }
        else
        {
            m_TempStr.Append("[7dff00]");
            m_TempStr.Append(DEF.HeroFocusHeroMode.ToString());
        }
        m_UINowStage.text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        // The gap counts the focus stage itself: with best 100, focus 100 shows "+1" and focus 99
        // shows a red "0". The best label below then reads 99.
        long t_GabStage = DEF.HeroFocusHeroMode- DEF.HeroBestHeroMode+ 1;
        if (t_GabStage > 0)
        {
            m_TempStr.Append("+");
        }
        else
        {
            m_TempStr.Append("[ff0000]");
        }
        m_TempStr.Append(t_GabStage.ToString());
        m_UIGabStage.text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append((DEF.HeroBestHeroMode- 1).ToString());
        m_UIBestStage.text = m_TempStr.ToString();

        // Jump
        RefreshJump();

        // Arrow 표현
        long t_BestStage = DEF.HeroBestHeroMode - 200;

        // The left-arrow floor is best minus 200, but never below 1, matching the clamps in the
        // left handlers.
        t_BestStage = t_BestStage < 1 ? 1 : t_BestStage;

        if (DEF.HeroFocusHeroMode <= t_BestStage)
        {
            m_UIArrowLeft.gameObject.SetActive(false);
            m_UIArrowLeft10.gameObject.SetActive(false);
        }
        if (DEF.HeroFocusHeroMode == DEF.HeroBestHeroMode - 1)
        {
            m_UIArrowRightNew.gameObject.SetActive(false);
        }
        else
        {
            m_UIArrowRightNew.gameObject.SetActive(false);
        }

        // Focus at or above best takes the normal start path. The reward covers every stage from
        // best to focus inclusive. With best 100 and focus 102, three stages give a reward of 300,
        // and gold is 100 × (GOLD(100) + GOLD(101) + GOLD(102)).
        if (DEF.HeroFocusHeroMode >= DEF.HeroBestHeroMode)
        {
            t_GabStage = DEF.HeroFocusHeroMode - DEF.HeroBestHeroMode;
            // The right arrows disappear once the gap reaches MAX_JUMP, the same limit the right
            // handlers clamp to.
            if (t_GabStage >= MAX_JUMP)
            {
                m_UIArrowRight.gameObject.SetActive(false);
                m_UIArrowRight10.gameObject.SetActive(false);
            }

            long t_GOLD = 0;
            for (int i = 0; i < (DEF.HeroFocusHeroMode- DEF.HeroBestHeroMode) + 1; i++)
            {
                t_GOLD += DEF_Balancing_Monster.GOLD(DEF.HeroBestHeroMode + i) * 100;
            }
            m_UIStartReward.text = DEF.GetGoldString((DEF.HeroFocusHeroMode- DEF.HeroBestHeroMode + 1) * 100);
            m_UIStartRewardGold.text = DEF.GetGoldString(t_GOLD);

            m_UIButtonStart.gameObject.SetActive(true);
            m_UIButtonAuto_Start.gameObject.SetActive(false);
            m_UIButtonAuto_Free.gameObject.SetActive(false);
            m_UIButtonAuto_Free_500.gameObject.SetActive(false);
            m_UIButtonAuto_Free_Infinity.gameObject.SetActive(false);
            m_UIAutoTip.gameObject.SetActive(false);
            m_UIButtonAuto_Video.gameObject.SetActive(false);
            m_UIButtonAuto_Fast.gameObject.SetActive(false);
            m_UITypeA.gameObject.SetActive(false);
            m_UITypeB.gameObject.SetActive(false);
        }
        else
        {
            // Focus below best takes the auto-battle path. RefreshInfinityButton decides which of
            // the free, 500 and infinity buttons appear.
            m_UIButtonStart.gameObject.SetActive(false);
            RefreshInfinityButton();
            m_UIButtonAuto_Video.gameObject.SetActive(false);
            m_UIButtonAuto_Fast.gameObject.SetActive(false);
            m_UITypeA.gameObject.SetActive(true);
            m_UITypeB.gameObject.SetActive(true);

            RefreshType();

            // The 500 button gets the active sprite once gAuto50Count reaches 10, the same
            // threshold OnClick_Free500 checks. Below that, it shows progress such as "7 / 10".
            if(DEF.gAuto50Count >= 10)
            {
                m_UI50Count.text = "자동전투";
                m_UIButtonAuto_Free_500.spriteName = "button_1";
            }
            else
            {
                m_UIButtonAuto_Free_500.spriteName = "button_3";
                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append(DEF.gAuto50Count.ToString());
                m_TempStr.Append(" / 10");
                m_UI50Count.text = m_TempStr.ToString();
            }
        }
    }

    public void RefreshInfinityButton()
    {
        // With no infinity tickets, all three auto buttons appear and the infinity one is dimmed
        // and locked. With tickets, only the infinity button appears, moved to x = 0.
        m_UIAutoTip.gameObject.SetActive(true);
        if (DEF.gInfinityTicket == 0)
        {
            m_UIButtonAuto_Free.gameObject.SetActive(true);
            m_UIButtonAuto_Free_500.gameObject.SetActive(true);
            m_UIButtonAuto_Free_Infinity.gameObject.SetActive(true);
        }
        else
        {
            m_UIButtonAuto_Free.gameObject.SetActive(false);
            m_UIButtonAuto_Free_500.gameObject.SetActive(false);
            m_TempVec = m_UIButtonAuto_Free_Infinity.transform.localPosition;
            m_TempVec.x = 0.0f;
            m_UIButtonAuto_Free_Infinity.transform.localPosition = m_TempVec;
            m_UIButtonAuto_Free_Infinity.gameObject.SetActive(true);
        }
        
        if (DEF.gInfinityTicket == 0)
        {
            m_UIButtonAuto_Free_Infinity.spriteName = "button_3";
            m_UIInfinityLock.gameObject.SetActive(true);
        }
        else
        {
            m_UIButtonAuto_Free_Infinity.spriteName = "button_1";
            m_UIInfinityLock.gameObject.SetActive(false);
        }
    }

    public void OnClick_Start()
    {
        bool t_Start = true;
        {
            // A manual start clears the auto ticket count, its maximum and the sort value to 0, so
            // no automatic repeats carry over from an earlier auto run.
            DEF.gAutoTicket = 0;
            gAutoSort = 0;
            page_stage.gAutoTicketMax = 0;
        }

        if (t_Start)
        {
            gameObject.SetActive(false);
            m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, true, false, false);
        }
    }

    public void OnClick_AutoStart()
    {
        m_UIButtonAuto_Start.gameObject.SetActive(false);
        m_UIButtonAuto_Free.gameObject.SetActive(true);
        m_UIButtonAuto_Free_500.gameObject.SetActive(true);
        m_UIButtonAuto_Free_Infinity.gameObject.SetActive(true);
    }
    
    public void OnClick_StartAuto_Free()
    {
        // All three auto options open the same confirm popup and differ only in the number passed:
        // 50 here, then 500 and 1000.
        m_POPConfirmVideo.Open(50);
    }

    public void OnClick_Free500()
    {
        // The 500 option stays closed behind an alert until gAuto50Count reaches 10.
        if(DEF.gAuto50Count < 10)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_500AUTO));
        }
        else
        {
            m_POPConfirmVideo.Open(500);
        }        
    }

    public void OnClick_Infinity()
    {
        // With no infinity tickets, the ticket purchase popup opens instead of the confirm popup.
        if (DEF.gInfinityTicket == 0)
        {
            m_POPHeroTicket.Open();
        }
        else
        {
            m_POPConfirmVideo.Open(1000);
        }
    }

    public void CheckStartAuto(int nCash, int nCount)
    {
        // 이미 깬 경우에는 리턴
        if (DEF.HeroBestHeroMode <= DEF.HeroFocusHeroMode)
        {
            return;
        }

        // For example, with Cash 300 and nCash 100 the run starts; with Cash 50, the low-cash
        // alert opens and no state changes. A price of 0 passes whenever Cash is not negative.
        if (DEF.Cash >= nCash)
        {
            // UseCash is passed the negated price.
            DEF.UseCash(-nCash);

            DEF.gAutoTicket = nCount;
            page_stage.gAutoTicketMax = nCount;
            // The spent cash and the new ticket counts are saved before the popup closes and the
            // stage starts.
            DEF.SAVE();
            gameObject.SetActive(false);
            m_PageStage.StartStageInfo(DEF.HeroFocusHeroMode, true, true, false, false);
            MyFirebase.Log("Auto_100", "{\"STAGE_AUTO\":\""+DEF.HeroBestHeroMode+"\"}");
        }
        else
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
        // Closing the popup hands control back to the page's hero view.
        m_PageStage.OnClick_GoHero();
    }

    public void OnClick_OpenSkill_1()
    {
        m_UIPOPSkill.Open(0);
    }
    public void OnClick_OpenSkill_2()
    {
        m_UIPOPSkill.Open(1);
    }
    public void OnClick_OpenSkill_3()
    {
        m_UIPOPSkill.Open(2);
    }
    public void OnClick_OpenSkill_4()
    {
        m_UIPOPSkill.Open(3);
    }

    public void OnClick_TypeA()
    {
        // Both type buttons flip the same flag between 0 and 1, so tapping either switches the
        // selection.
        DEF.gAutoType = DEF.gAutoType == 0 ? 1 : 0;
        RefreshType();
    }

    public void OnClick_TypeB()
    {
        DEF.gAutoType = DEF.gAutoType == 0 ? 1 : 0;
        RefreshType();
    }
    
    public void RefreshType()
    {
        // The focus marker sits on A when gAutoType is 0 and on B for any other value.
        if (DEF.gAutoType == 0 )
        {
            m_UITypeA_Focus.gameObject.SetActive(true);
            m_UITypeB_Focus.gameObject.SetActive(false);
        }
        else
        {
            m_UITypeA_Focus.gameObject.SetActive(false);
            m_UITypeB_Focus.gameObject.SetActive(true);
        }        
    }

    public void OnClick_Ticket()
    {
        m_POPHeroTicket.Open();
    }

    public void Init(page_stage nPageStage)
    {
        m_PageStage = nPageStage;
        m_UIPOP = transform.GetComponent<pop_motion>();
        // The skill popup is initialized here because FixedUpdate calls UpdateSkillIcon on it
        // every step.
        m_UIPOPSkill = transform.Find("pop_skill").GetComponent<pop_skill>();
        m_UIPOPSkill.Init();
        // These lookups rely on the child names in the prefab. If a name does not match, Find
        // returns null and the GetComponent call throws NullReferenceException.
        m_UIBestStage = m_UIPOP.transform.Find("pop").Find("stage").Find("best").GetComponent<UILabel>();
        m_UINowStage = m_UIPOP.transform.Find("pop").Find("stage").GetComponent<UILabel>();
        m_UIGabStage = m_UIPOP.transform.Find("pop").Find("stage").Find("gab").GetComponent<UILabel>();
        m_UINowStageWeapon = m_UIPOP.transform.Find("pop").Find("reward").GetComponent<UILabel>();
        m_UIJump = m_UINowStage.transform.Find("button_Change").Find("plus").GetComponent<UILabel>();
        m_UIArrowLeft = m_UINowStage.transform.Find("left").GetComponent<button_motion>();
        m_UIArrowRight = m_UINowStage.transform.Find("right").GetComponent<button_motion>();
        m_UIArrowRightNew = m_UIArrowRight.transform.Find("new").GetComponent<UISprite>();
        m_UIArrowLeft10 = m_UINowStage.transform.Find("left_10").GetComponent<button_motion>();
        m_UIArrowRight10 = m_UINowStage.transform.Find("right_10").GetComponent<button_motion>();
        m_UIButtonStart = m_UIPOP.transform.Find("pop").Find("button_start").GetComponent<UISprite>();
        m_UIStartReward = m_UIButtonStart.transform.Find("reward").GetComponent<UILabel>();
        m_UIStartRewardGold = m_UIButtonStart.transform.Find("reward_gold").GetComponent<UILabel>();
        m_UIButtonAuto_Start = m_UIPOP.transform.Find("pop").Find("button_auto_start").GetComponent<UISprite>();
        m_UIAutoTip          = m_UIPOP.transform.Find("pop").Find("auto_tip").GetComponent<UILabel>();
        m_UIButtonAuto_Free = m_UIPOP.transform.Find("pop").Find("button_auto_free").GetComponent<UISprite>();
        m_UIButtonAuto_Free_500 = m_UIPOP.transform.Find("pop").Find("button_auto_free_500").GetComponent<UISprite>();
        m_UIButtonAuto_Free_Infinity = m_UIPOP.transform.Find("pop").Find("button_auto_free_infinity").GetComponent<UISprite>();
        m_UIButtonAuto_Video = m_UIPOP.transform.Find("pop").Find("button_auto_video").GetComponent<UISprite>();
        m_UIButtonAuto_Big = m_UIPOP.transform.Find("pop").Find("button_auto_big").GetComponent<UISprite>();
        m_UIButtonAuto_Fast = m_UIPOP.transform.Find("pop").Find("button_auto_fast").GetComponent<UISprite>();

        m_UICount = m_UIButtonStart.transform.Find("count").GetComponent<UILabel>();
        m_UICountTime = m_UICount.transform.Find("time").GetComponent<UILabel>();

        m_UITypeA = transform.Find("pop").Find("type_A").GetComponent<UISprite>();
        m_UITypeB = transform.Find("pop").Find("type_B").GetComponent<UISprite>();
        m_UITypeA_Focus = m_UITypeA.transform.Find("focus").GetComponent<UISprite>();
        m_UITypeB_Focus = m_UITypeB.transform.Find("focus").GetComponent<UISprite>();

        m_POPConfirmVideo = transform.Find("pop_confirm_video").GetComponent<pop_confirm_video>();
        // The confirm popup receives this instance, giving it a way back to this popup.
        m_POPConfirmVideo.Init(this);

        m_UI50Count = m_UIButtonAuto_Free_500.transform.Find("count").GetComponent<UILabel>();
        m_UIInfinityLock = m_UIButtonAuto_Free_Infinity.transform.Find("lock").GetComponent<UISprite>();

        m_UIMyTeamMissionEmpty = transform.Find("pop").Find("Empty_mission").GetComponent<UILabel>();
        m_UIMyTeamMissionGrid  = transform.Find("pop").Find("Grid_mission").GetComponent<UIGrid>();

        for(int i=0; i<m_UIMyMission.Length; ++i)
        {
            // Mission sprites are found as grid children named "1" to "10".
            m_UIMyMission[i] = m_UIMyTeamMissionGrid.transform.Find((i + 1).ToString()).GetComponent<UISprite>();
        }
    }

    void FixedUpdate()
    {
        // Unity skips FixedUpdate on inactive objects, so these refreshes run only while the popup
        // is open.
        m_UIPOPSkill.UpdateSkillIcon();
        UpdateTicket();
    }

    public void UpdateTicket()
    {
        // A positive monthly timestamp shows FREE with a countdown. Timestamps are in milliseconds
        // and are scaled to seconds. Once expired, the timestamp is set to -1, so the next step
        // falls through to the normal count display.
        if (DEF.gHeroTicketTimeMonth > 0)
        {
            m_UICount.text = "FREE";
            long t_Time = (long)((DEF.gHeroTicketTimeMonth - DEF.gServerTime) * 0.001f);
            if (t_Time > 0)
            {
                m_UICountTime.text = DEF.GetIngTimeFormat(t_Time, false);
            }
            else
            {
                DEF.gHeroTicketTimeMonth = -1;
            }
        }
        else
        {
            m_TempStr.Remove(0, m_TempStr.Length); 
            m_TempStr.Append(DEF.HeroTicket);
            m_TempStr.Append("[ffdd00] / ");
            m_TempStr.Append(10.ToString());
            // The label reads, for example, "4[ffdd00] / 10".
            m_UICount.text = m_TempStr.ToString();

            // gHeroTicketTime holds the next hourly refill in milliseconds; 0 means no countdown
            // is running.
            if (DEF.gHeroTicketTime > 0)
            {
                long t_Time = (long)((DEF.gHeroTicketTime - DEF.gServerTime) * 0.001f);
                if (t_Time > 0)
                {
                    m_UICountTime.text = DEF.GetIngTimeFormat(t_Time, false);
                }
                else
                {

                    // Refills are caught up for every hour that has passed. For example, if now is
                    // 9,000,000 ms past the due time, t_Times = 9,000,000 / 3,600,000 + 1 = 3 and
                    // the overshoot is 1,800,000. The next refill is then set 30 minutes from now.
                    long t_Times = (DEF.gServerTime - DEF.gHeroTicketTime) / 3600000 + 1;
                    long t_OverTime = DEF.gServerTime - DEF.gHeroTicketTime - (t_Times - 1) * 3600000;
                    // An overshoot of exactly a whole hour leaves 0 here, so the timer is cleared
                    // and the branch below restarts it.
                    if (t_OverTime < 3600000 && t_OverTime > 0)
                    {
                        DEF.gHeroTicketTime = DEF.gServerTime + (3600000 - t_OverTime);
                    }
                    else
                    {
                        DEF.gHeroTicketTime = 0;
                    }
                    t_Times = t_Times > 10 - DEF.gHeroTicket ? 10 - DEF.gHeroTicket : t_Times;
                    if (DEF.gHeroTicket < 10)
                    {
                        DEF.HeroTicket += t_Times;
                    }
                    DEF.SAVE();
                }
            }
            else
            {
                // With no countdown running, the label shows MAX. A fresh one-hour countdown
                // starts whenever the count is below 10.
                m_UICountTime.text = "MAX";
                if (DEF.HeroTicket < 10)
                    DEF.gHeroTicketTime = DEF.gServerTime + 3600000;
            }
        }
    }
}
