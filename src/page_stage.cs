/*
 * Runs one combat stage as a MonoBehaviour that implements InterfaceFightStage. It owns fixed-size
 * pools of monsters, arrows, hero team units and effects, which Init clones once, and each
 * FixedUpdate it spawns monsters, refreshes the HUD and drives the game-over and clear flow. A
 * round starts with StartStageInfo, which resets pools and counters and lays out normal, mission
 * dungeon or infinite dungeon mode. StartStage then sets m_Start so spawning begins. Shared state
 * sits in public statics such as PAUSE, CREATE_COUNT, REMOVE_COUNT, HERO_MP, gGameTime and the
 * mode flags, which NOW_STAGE and MONSTER_MAX read. Pooled objects call back here for damage,
 * drops, arrows and energy, and every pool request takes the first element whose Create returns
 * true.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System;

public class page_stage : MonoBehaviour, InterfaceFightStage
{
  /// <summary>
  /// Counts normal-mode stage entries. StartStageInfo increments it and shows the MyAdmob popup
  /// once it exceeds 5, then resets it to 0, so the popup comes on every sixth entry.
  /// </summary>
  public static int gMyAdmobCount = 0;

  /// <summary>
  /// Enemy castle HP, set from get_Castle_MaxHP(NOW_STAGE) at stage start. DamageTarget removes 5
  /// per hit, and reaching 0 or below marks the goal and clears the stage.
  /// </summary>
  private int m_CastleHP = 0;
  /// <summary>
  /// Castle shake counter. 0 means idle; DamageTarget sets it to 1, and EffectMosterCastle advances
  /// it each tick until it passes 10, then resets it to 0.
  /// </summary>
  private int m_CastleDamageTimer = 0;

  public pop_motion m_POPGoMain;

  /// <summary>
  /// Mode flags written by StartStageInfo. NOW_STAGE tests the infinite flag before the mission
  /// flag, so the infinite flag wins if both are set.
  /// </summary>
  public static bool gModeMissionDungeon;
  public static bool gModeDungeonInfinite;

  pop_stage_info m_POPStageInfo;

  pop_stage_fail m_POPStageResultFail;
  pop_stage_clear m_POPStageResultClear;
  pop_level_up m_POPLevelUP;
  pop_stage_hero m_POPStageHero;

  private HeroSpine m_HeroSpine;
  private effect_getweapon m_EffectGetWeapon;

  private UILabel m_UIAuto;
  private UISprite m_UIAutoClose;

  private UISprite m_UIIconSkill_1;
  private UISprite m_UIIconSkill_2;
  private UISprite m_UIIconSkill_3;
  private UISprite m_UIIconSkill_4;
  private UISprite m_UIAutoSkill;
  private UISprite m_UIAutoSkill_On;
  private UISprite m_UIAutoSkill_Off;


  private UILabel m_UIStage;
  private UILabel m_UIStageBest;
  private UILabel m_UITime;
  private UILabel m_UIStageHeroMode;
  private UILabel m_UIIngCount;
  private UISprite m_UIStageGage;

  private UISprite m_UIHPGage;
  private UILabel m_UIHP;
  private UISprite m_UIMPGage;
  private UILabel m_UIMP;
  private UISprite m_UIEXPGage;
  private UILabel m_UIEXP;
  private UILabel m_UILevel;

  private UILabel m_UIGold;
  private UILabel m_UICash;
  private UILabel m_UISoul;
  private UILabel m_UIDiamond;

  private UISprite m_UISoulImage;
  private UISprite m_UIDiamondImage;

  private MotionEffect m_UIButtonSkill;
  private UISprite m_UIButtonSkillSprite;
  private UILabel m_UIButtonSkillLevel;

  private UISprite m_UIBackGround;
  private UISprite m_UIBackGround1;
  private UISprite m_UIBackGround2;

  private UISprite m_UIWarnning;
  private UILabel m_UIWarnningTime;

  /// <summary>
  /// -1 means no exit is reserved. OnClick_FinishAuto toggles it between -1 and gAutoTicketMax, and
  /// SetHeroInfo picks the auto label by its sign.
  /// </summary>
  public static int gFinishReserve = -1;

  private pop_motion m_POPHeroModeFirst;

  private UISprite m_UIHeromodeImage;

  private UISprite m_UIGageCastle;
  private SpriteRenderer m_SpriteMonsterCastle_Left;
  private SpriteRenderer m_SpriteMonsterCastle_Right;
  private GameObject m_Hero8Effect;


  private pop_stage_select m_POPStageSelect;
  private pop_mission_dungeon m_POPMissionDungeon;
  private pop_infinite_dungeon m_POPInfitiniteDungeon;



  /// <summary>
  /// Set when the castle HP reaches 0. CheckGameOver treats it as the end of the round only in hero
  /// mode.
  /// </summary>
  public static bool gHeroTeamGoal = false;
  /// <summary>
  /// Deadline in milliseconds on the DEF.gServerTime clock, set to server time plus 90000 at stage
  /// start. SetStageInfo replaces it with -1 once time runs out. FixedUpdate reads any value of 0
  /// or below as overtime: spawns come twice as fast and monster levels are multiplied.
  /// </summary>
  public static long gGameTime;

  public static bool gWithHero;
  /// <summary>
  /// A value of 1000 marks unlimited auto battle. Below that, the HUD shows the current run out of
  /// this maximum.
  /// </summary>
  public static int gAutoTicketMax = 0;

  /// <summary>
  /// Cached in RefreshInfo from HP_MAX. It divides the HP gauge and sets the warning thresholds:
  /// 40% shows the overlay and 50% lets it hide.
  /// </summary>
  private long m_MaxHP = 0;

  private int m_Hero19DieCount;

  /// <summary>
  /// Global pause. The back-key menu, the level-up popup and the first hero-mode popup set it, and
  /// closing them clears it. FixedUpdate returns early while it is set, and MakeArrow ignores
  /// calls.
  /// </summary>
  public static bool PAUSE = false;

  /// <summary>
  /// True from StartStage until GameOver or leaving the stage. StartStageInfo clears it, so nothing
  /// spawns and the stage HUD stays frozen until StartStage.
  /// </summary>
  private bool m_Start = false;
  /// <summary>
  /// Spawn clock in seconds, compared against 2 in FixedUpdate.
  /// </summary>
  private float m_Frame;

  /// <summary>
  /// Running sequence number handed to each damage popup. It is reset at stage start.
  /// </summary>
  private int m_DamageCount = 0;

  /// <summary>
  /// Last values drawn on the HUD. The refresh methods rewrite a label only when the live value
  /// differs, and RefreshInfo sets the hero values to -1 to force a redraw.
  /// </summary>
  private int m_ShowStage = 0;
  private long m_ShowTime = 0;
  private int m_ShowLevel = 0;

  private long m_ShowHeroHP = 0;
  private long m_ShowHeroMP = 0;
  private long m_ShowHeroEXP = 0;
  /// <summary>
  /// Skill energy. A skill costs 100, and reaching 100 fills the skill button.
  /// </summary>
  public static long HERO_MP = 0;

  /// <summary>
  /// Compared with m_ShowLevel in SetHeroInfo. A change below level 80 opens the level-up popup.
  /// </summary>
  public static int NOW_LEVEL = 0;

  /// <summary>
  /// REMOVE_COUNT counts removed monsters and CREATE_COUNT counts spawned ones. Both reset to 0 at
  /// stage start. CREATE_COUNT also picks the CREATE_LIST entry and, in infinite mode, the depth
  /// returned by NOW_STAGE.
  /// </summary>
  public static int REMOVE_COUNT = 0;
  public static int CREATE_COUNT = 0;

  private RootInit m_Root;
  private RootSprite m_RootSprite;
  private touch_fight m_Touch;

  /// <summary>
  /// Object pools filled by Init with clones of template children. The sizes cap how many of each
  /// can exist at once, and a request that finds no accepting slot creates nothing.
  /// </summary>
  private HeroTeamSpine[] m_HeroTeamSpine = new HeroTeamSpine[50];
  private MonsterArrow[] m_MonsterArrow = new MonsterArrow[100];
  private HeroArrow[] m_HeroArrow = new HeroArrow[50];
  private HeroArrowSkill[] m_HeroArrowSkill = new HeroArrowSkill[10];
  private HeroTeamArrow[] m_HeroTeamArrow = new HeroTeamArrow[300];

  private Monster[] m_Monster = new Monster[100];

  private effect_getitem[] m_EffectGetItem = new effect_getitem[50];
  private effect_damage[] m_EffectDamage = new effect_damage[50];

  /// <summary>
  /// Shared builder for label text. Each use clears it first with Remove(0, Length).
  /// </summary>
  private StringBuilder m_TempStr = new StringBuilder();
  private Vector3 m_TempVec;

  /// <summary>
  /// Order of gates: the first-mode popup or the stage-select popup stops everything; infinite mode
  /// and pause swallow the back key; open info or result popups also swallow it; otherwise the back
  /// key opens the go-main popup and pauses. Only after that does a running stage update the HUD
  /// and spawn.
  /// </summary>
  void FixedUpdate()
  {
    if (m_POPHeroModeFirst.gameObject.activeSelf)
    {
      return;
    }

    if (m_POPStageSelect.gameObject.activeSelf)
    {
      return;
    }

    // Infinite mode consumes the back key here, so it never reaches the go-main popup below.
    if (gModeDungeonInfinite)
    {
      if (DEF.gBACKKEY)
      {
        DEF.gBACKKEY = false;
      }
    }

    if (PAUSE || m_POPHeroModeFirst.gameObject.activeSelf)
    {
      if (DEF.gBACKKEY)
      {
        DEF.gBACKKEY = false;
      }
      return;
    }


    if(DEF.gBACKKEY)
    {
      // While the info or a result popup is up, the back key is consumed so the go-main popup
      // cannot open on top of it.
      if (m_POPStageInfo.gameObject.activeSelf || m_POPStageResultClear.gameObject.activeSelf || m_POPStageResultFail.gameObject.activeSelf)
      {
        DEF.gBACKKEY = false;
      }
    }

    if(DEF.gBACKKEY)
    {
      m_POPGoMain.Play();
      PAUSE = true;
      DEF.gBACKKEY = false;
    }

    if (m_Start)
    {
      // The HUD, castle shake and spawning all run only when none of the four popups is open.
      // Otherwise the tick ends in the else branch.
      if (m_POPStageInfo.gameObject.activeSelf == false && m_POPStageResultFail.gameObject.activeSelf == false && m_POPStageResultClear.gameObject.activeSelf == false && m_POPLevelUP.gameObject.activeSelf == false)
      {
        SetStageInfo();
        SetHeroInfo();
        EffectMosterCastle();
        
          // Editor-only shortcut: Space fires the skill, and only when running in the Windows
          // editor.
          if (Input.GetKeyDown(KeyCode.Space) && Application.platform == RuntimePlatform.WindowsEditor)
          {
            OnClick_Skill();
          }
      }
      else
      {
        return;
      }
      if (gModeDungeonInfinite)
      {
        // When the infinite dungeon popup's AutoCall returns false, this tick skips both camera
        // scrolling and spawning.
        if (m_POPInfitiniteDungeon.AutoCall() == false)
        {
          return;
        }
        UpdateCameraInfinit();
      }

      // Normal mode stops spawning after MONSTER_MAX creations, which is 10 there. Hero mode and
      // infinite mode have no cap in this check.
      if ((CREATE_COUNT < MONSTER_MAX && IsHeroMODE == false) || IsHeroMODE || gModeDungeonInfinite)
      {
        m_Frame += Time.deltaTime;

        // In overtime the clock gains twice the frame time, so it passes 2 seconds in half the
        // time and monsters spawn twice as often.
        if (gGameTime <= 0)
        {
          m_Frame += Time.deltaTime;
        }

        float nMaxTime = (2.0f - DEF.HeroFocusHeroMode * 0.005f);
        nMaxTime = (nMaxTime < 1f) ? 1f : nMaxTime;

        // One spawn per 2 seconds. Resetting to 0 drops any overshoot instead of carrying it over.
        if (m_Frame > 2)
        {
          m_Frame = 0;
          int nCreateIndex = UnityEngine.Random.Range(0, 1000) % 4;
          // The type comes from CREATE_LIST, cycled by the spawn count. For example, CREATE_COUNT
          // 13 uses entry 3.
          nCreateIndex = CREATE_LIST[CREATE_COUNT % CREATE_LIST.Length];

          // With auto tickets, type 3 becomes type 2, the same swap INIT_CREATE_LIST makes.
          if (DEF.gAutoTicket > 0)
          {
            if (nCreateIndex == 3)
            {
              nCreateIndex = 2;
            }
          }

          for (int i = 0; i < m_Monster.Length; i++)
          {
            // The level is NOW_STAGE*2+2, so stage 5 gives 12. In overtime it is multiplied by
            // 3+CREATE_COUNT, so with 4 spawns already it becomes 12*7 = 84.
            int nMonsterLevel = (int)(NOW_STAGE * 2 + 2);

            if (gGameTime <= 0)
            {
              nMonsterLevel *= (3 + CREATE_COUNT);
            }
            // The first free monster slot takes the spawn. If none accepts, CREATE_COUNT stays
            // unchanged, and the same list entry is tried on the next spawn.
            if (m_Monster[i].Create((int)nCreateIndex, nMonsterLevel, CREATE_COUNT, false, gModeDungeonInfinite))
            {
              CREATE_COUNT++;
              break;
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Redraws currencies, the countdown, the stage gauge, the stage labels and the warning overlay.
  /// It does nothing until StartStage sets m_Start.
  /// </summary>
  private void SetStageInfo()
  {
    if (m_Start == false)
    {
      return;
    }

    m_UIGold.text = (DEF.GOLD).ToString();
    m_UICash.text = (DEF.Cash).ToString();

    // Mission dungeons show the diamond icon and other modes show the soul icon. Only the visible
    // counter is refreshed.
    if (m_UISoulImage.gameObject.activeSelf)
    {
      m_UISoul.text = (DEF.ARTIFACT).ToString();
    }

    if (m_UIDiamondImage.gameObject.activeSelf == true)
    {
      m_UIDiamond.text = DEF.Diamond.ToString();
    }

    // Infinite mode has no timer or stage labels here, so it stops after the currencies.
    if (gModeDungeonInfinite)
    {
      return;
    }

    // Seconds left, truncated: 90000 ms remaining gives 90, and 19500 ms gives 19.
    m_ShowTime = ((long)((gGameTime - DEF.gServerTime) * 0.001f));

    if (m_ShowTime > 0)
    {
      // Under 20 seconds, the timer turns white and the warning overlay and time label appear.
      // Otherwise the timer is yellow, and the overlay hides only while HP is above half, so a
      // low-HP warning stays visible.
      if (m_ShowTime < 20)
      {
        m_UITime.color = DEF.COLOR(255, 255, 255);
        m_UIWarnning.gameObject.SetActive(true);
        m_UIWarnningTime.gameObject.SetActive(true);
      }
      else
      {
        m_UITime.color = DEF.COLOR(255, 211, 0);

        if (DEF_Balancing.HERO_HP > m_MaxHP * 0.5f)
        {
          m_UIWarnning.gameObject.SetActive(false);
          m_UIWarnningTime.gameObject.SetActive(false);
        }
      }

      m_UITime.text = DEF.GetIngTimeFormat(m_ShowTime, false);
    }
    else
    {
      // Time is up. After at least one spawn, and unless the fail popup is open, the deadline
      // becomes -1, which FixedUpdate reads as overtime. From then on the remaining time stays
      // negative, so this branch repeats.
      if (m_POPStageResultFail.gameObject.activeSelf == false && CREATE_COUNT > 0)
      {
        gGameTime = -1;
        DEF.gVideoCashTime = 0;
      }

      m_UITime.text = "WARNNING";
    }

    // The gauge fills as time passes, using (90 - seconds) / 90 capped at 1. At 90 s it is 0, at
    // 45 s it is 0.5, and negative overtime values clamp to full.
    if(m_UIStage.gameObject.activeSelf == true && m_ShowStage != m_ShowTime )
    {
      m_ShowStage = (int)(m_ShowTime);
      float t = (90 - m_ShowStage);
      t /= 90;

      t = (t > 1f) ? 1f : t;
      m_UIStageGage.fillAmount = t;
    }

    if (gModeMissionDungeon)
    {
      // Mission dungeon levels are stored 0-based and shown 1-based.
      m_UIStage.text = (DEF.gMissionDungeonLevelFocus + 1).ToString();
      m_UIStageBest.text = (DEF.gMissionDungeonLevel + 1).ToString();
    }
    else
    {
      m_UIStage.text = NOW_STAGE.ToString();
      m_UIStageBest.text = (DEF.HeroBestHeroMode - 1).ToString();
    }

    DrawWarnning(m_ShowTime);
  }

  /// <summary>
  /// Redraws level, HP, MP, skill button, EXP and the auto label. Each part is rewritten only when
  /// its cached value differs from the live one.
  /// </summary>
  private void SetHeroInfo()
  {
    float t = 1;

    if (m_ShowLevel != NOW_LEVEL)
    {
      m_ShowLevel = NOW_LEVEL;

      m_TempStr.Remove(0, m_TempStr.Length);

      // Below level 80 a change shows "LV.n" and opens the level-up popup, which pauses play. From
      // 80 up the label reads "LV.MAX" and no popup opens.
      if (m_ShowLevel < 80)
      {
        m_TempStr.Append("LV.");
        m_TempStr.Append(NOW_LEVEL);
        StartLevelUP();
      }
      else
      {
        m_TempStr.Append("LV.MAX");
      }
      m_UILevel.text = m_TempStr.ToString();
    }

    if (m_ShowHeroHP != DEF_Balancing.HERO_HP)
    {
      m_ShowHeroHP = DEF_Balancing.HERO_HP;
      // HP fill is HP over m_MaxHP, so 300 of 1200 gives 0.25.
      t = m_ShowHeroHP;
      t /= m_MaxHP;
      m_UIHPGage.fillAmount = t;
      m_UIHP.text = m_ShowHeroHP + "";
    }

    if (m_ShowHeroMP != HERO_MP)
    {
      m_ShowHeroMP = HERO_MP;
      t = m_ShowHeroMP;
      t /= DEF_Balancing_Weapon.MP_MAX(false);
      m_UIMPGage.fillAmount = t;
      m_UIMP.text = m_ShowHeroMP + "";

     
      // The skill button fills against the fixed cost of 100 rather than MP_MAX, so MP 50 shows
      // half. Once it is full, auto tickets or auto skill fire the skill, which spends the 100.
      t = m_ShowHeroMP;
      t /= 100f;
      m_UIButtonSkillSprite.fillAmount = t;

      if (t >= 1)
      {
        if (DEF.gAutoTicket > 0 || DEF.gAutoSkill == 1)
        {
          OnClick_Skill();
        }
      }
    }


    // Below level 80, EXP shows as "current/max" with a matching gauge. At the cap the text is
    // blank and the gauge full.
    if (m_ShowLevel < 80)
    {
      if (m_ShowHeroEXP != DEF.gSHOWEXP)
      {
        m_ShowHeroEXP = DEF.gSHOWEXP;
        t = m_ShowHeroEXP;
        t /= DEF.gSHOWEXPMAX;
        m_UIEXPGage.fillAmount = t;

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(m_ShowHeroEXP.ToString());
        m_TempStr.Append("/");
        m_TempStr.Append(DEF.gSHOWEXPMAX.ToString());



        m_UIEXP.text = m_TempStr.ToString();
      }
    }
    else
    {
      m_UIEXP.text = string.Empty;
      m_UIEXPGage.fillAmount = 1f;
    }

    // In unlimited auto mode the label shows one text while no exit is reserved and a red-tagged
    // text once one is.
    if (gAutoTicketMax == 1000)
    {
      if (gFinishReserve < 0)
      {
        m_UIAuto.text = "무한 자동전투";
      }
      else
      {
        m_UIAuto.text = "[ff0000]나가기 예약";
      }
    }
  }

  /// <summary>
  /// Kill count that ends a normal stage and caps its spawns: 30 in hero mode, 10 otherwise.
  /// </summary>
  public static int MONSTER_MAX
  {
    get
    {
      if (IsHeroMODE)
      {
        return 30;
      }
      else
      {
        return 10;
      }
    }
  }

  /// <summary>
  /// Difficulty stage. Infinite mode derives it from spawns at a falling rate: 6 per spawn up to
  /// 100 spawns (600), 5 up to 120 (700), 4 up to 140 (780), then 3. For example, 130 spawns give
  /// 600+100+40 = 740. Mission mode uses a table by focus level, with 3000 for any level outside
  /// 0..19. Other modes use DEF.HeroFocusHeroMode.
  /// </summary>
  public static long NOW_STAGE
  {
    get
    {
      if (gModeDungeonInfinite)
      {
        if (CREATE_COUNT <= 100)
        {
          return CREATE_COUNT * 6;
        }

        if (CREATE_COUNT <= 120)
        {
          //101 ~ 120
          return 100 * 6 + (CREATE_COUNT - 100) * 5;
        }

        if (CREATE_COUNT <= 140)
        {
          //121 ~ 140
          return 100 * 6 + 20 * 5 + (CREATE_COUNT - 120) * 4;
        }

        //141 ~ 
        return 100 * 6 + 20 * 5 + 20 * 4 + (CREATE_COUNT - 140) * 3;
      }
      else if (gModeMissionDungeon)
      {
        switch (DEF.gMissionDungeonLevelFocus)
        {
          case 0:
            return 10;
          case 1:
            return 50;
          case 2:
            return 100;
          case 3:
            return 300;
          case 4:
            return 500;
          case 5:
            return 600;
          case 6:
            return 700;
          case 7:
            return 800;
          case 8:
            return 900;
          case 9:
            return 1000;
          case 10:
            return 1100;
          case 11:
            return 1150;
          case 12:
            return 1200;
          case 13:
            return 1250;
          case 14:
            return 1300;
          case 15:
            return 1350;
          case 16:
            return 1400;
          case 17:
            return 1450;
          case 18:
            return 1500;
          case 19:
            return 1600;
          default:
            return 3000;
        }
      }
      else
      {
        return DEF.HeroFocusHeroMode;
      }
    }
  }

  /// <summary>
  /// Ten monster type ids that FixedUpdate cycles through, one per spawn.
  /// </summary>
  private int[] CREATE_LIST = new int[10];
  /// <summary>
  /// When HeroFocusHeroMode is above 10, it fills a fixed pattern and does not shuffle. Otherwise
  /// it picks a pattern from NOW_STAGE % 10 and shuffles it: 0-2 gives all type 2; 3 gives type 0
  /// at indices 0 and 5; 4-6 gives type 0 at 0, 4 and 8; 7-8 gives type 1 at 0, 4 and 8; 9 gives
  /// type 1 at 2 and 6. Every other slot is type 2.
  /// </summary>
  private void INIT_CREATE_LIST()
  {
    bool tShuffle = false;
    int nRate = UnityEngine.Random.Range(0, 100);
    for (int i = 0; i < CREATE_LIST.Length; i++)
    {
      if (DEF.HeroFocusHeroMode > 10)
      {
        CREATE_LIST[0] = 2;
        CREATE_LIST[1] = 1;
        CREATE_LIST[2] = 2;
        CREATE_LIST[3] = 2;
        CREATE_LIST[4] = 0;
        CREATE_LIST[5] = 3;
        CREATE_LIST[6] = 1;
        CREATE_LIST[7] = 1;
        CREATE_LIST[8] = 0;
        CREATE_LIST[9] = 1;
      }
      else
      {
        tShuffle = true;
        if (NOW_STAGE % 10 <= 2)
        {
          CREATE_LIST[i] = 2;
        }
        else if (NOW_STAGE % 10 <= 3)
        {
          if (i % 5 == 0)
          {
            CREATE_LIST[i] = 0;
          }
          else
          {
            CREATE_LIST[i] = 2;
          }
        }
        else if (NOW_STAGE % 10 <= 6)
        {
          if (i % 4 == 0)
          {
            CREATE_LIST[i] = 0;
          }
          else
          {
            CREATE_LIST[i] = 2;
          }
        }
        else if (NOW_STAGE % 10 <= 7)
        {
          if (i % 4 == 0)
          {
            CREATE_LIST[i] = 1;
          }
          else
          {
            CREATE_LIST[i] = 2;
          }
        }
        else if (NOW_STAGE % 10 <= 8)
        {
          if (i % 4 == 0)
          {
            CREATE_LIST[i] = 1;
          }
          else
          {
            CREATE_LIST[i] = 2;
          }
        }
        else if (NOW_STAGE % 10 <= 9)
        {
          if (i % 4 == 2)
          {
            CREATE_LIST[i] = 1;
          }
          else
          {
            CREATE_LIST[i] = 2;
          }
        }
        else
        {
          CREATE_LIST[i] = nRate % 4;
        }
      }

      nRate++;
      // Auto tickets turn type 3 into type 2.
      if (DEF.AutoTicket > 0)
      {
        if (CREATE_LIST[i] == 3)
        {
          CREATE_LIST[i] = 2;
        }
      }
    }

    if (tShuffle)
    {
      int aTempIndex = 0;
      int aFromIndex = 0;
      int aRandomIndex = 0;

      // 200 swaps, each pairing slot i%10 with a random slot. The order changes but the count of
      // each type stays the same.
      for (int i = 0; i < 200; i++)
      {
        aFromIndex = (i) % CREATE_LIST.Length;
        aRandomIndex = UnityEngine.Random.Range(0, 1000) % CREATE_LIST.Length;

        aTempIndex = CREATE_LIST[aFromIndex];
        CREATE_LIST[aFromIndex] = CREATE_LIST[aRandomIndex];
        CREATE_LIST[aRandomIndex] = aTempIndex;
      }
    }
  }

  /// <summary>
  /// With nJustStart false, it lays out the mode and opens its selection popup: stage select,
  /// mission dungeon or infinite dungeon. With nJustStart true, it plays the stage-info intro
  /// instead. In both cases it then clears the pools and counters and resets the HUD, leaving
  /// m_Start false until StartStage.
  /// </summary>
  public void StartStageInfo(long nStartStage, bool nWithHero, bool nJustStart, bool nMissionDungeon, bool nInfinite)
  {
    DEF.gAutoSkill = 1;
    gModeMissionDungeon = nMissionDungeon;
    gModeDungeonInfinite = nInfinite;
    m_UIStageBest.gameObject.SetActive(true);
    m_UITime.gameObject.SetActive(true);

    if (nJustStart == false)
    {
      if (nInfinite == false)
      {
        m_POPInfitiniteDungeon.gameObject.SetActive(false);

        if (gModeMissionDungeon)
        {
          m_UIStage.text = (DEF.gMissionDungeonLevelFocus + 1).ToString();
          m_UIStageBest.text = (DEF.gMissionDungeonLevel + 1).ToString();
        }
        else
        {
          m_UIStage.text = NOW_STAGE.ToString();
          m_UIStageBest.text = (DEF.HeroBestHeroMode - 1).ToString();
        }
        m_SpriteMonsterCastle_Left.gameObject.SetActive(true);
        m_SpriteMonsterCastle_Right.gameObject.SetActive(true);
        // The background is reset to x 0, y 0 because infinite mode scrolls it and lifts it to y
        // 20.
        m_TempVec = m_UIBackGround.transform.localPosition;
        m_TempVec.x = 0;
        m_TempVec.y = 0;
        m_UIBackGround.transform.localPosition = m_TempVec;
        m_HeroSpine.gameObject.SetActive(true);

        if (gModeMissionDungeon)
        {
          m_UIBackGround.spriteName = "dungeon";
          m_SpriteMonsterCastle_Left.sprite = m_RootSprite.getMonsterCastle(3);
          m_SpriteMonsterCastle_Right.sprite = m_RootSprite.getMonsterCastle(2);
          m_POPMissionDungeon.Open();
        }
        else
        {
          m_UIBackGround.spriteName = "back";
          m_SpriteMonsterCastle_Left.sprite = m_RootSprite.getMonsterCastle(0);
          m_SpriteMonsterCastle_Right.sprite = m_RootSprite.getMonsterCastle(1);
          m_POPStageSelect.Open();

          ++gMyAdmobCount;

          if (gMyAdmobCount > 5)
          {
            gMyAdmobCount = 0;
            MyAdmob.GetInstance().ShowPOP(false);

          }
        }
      }
      else
      {
        // Infinite mode clears auto tickets, hides the main hero, best label, timer and castles,
        // and uses the endless backgrounds.
        DEF.gAutoTicket = 0;
        m_UISoul.text = DEF.ARTIFACT.ToString();
        m_TempVec = m_UIBackGround.transform.localPosition;
        m_TempVec.x = 0;
        m_TempVec.y = 20;
        m_UIBackGround.transform.localPosition = m_TempVec;

        m_HeroSpine.gameObject.SetActive(false);
        m_UIStageBest.gameObject.SetActive(false);
        m_UITime.gameObject.SetActive(false);

        m_UIBackGround.spriteName = "endless";
        m_UIBackGround1.spriteName = "endless";
        m_UIBackGround2.spriteName = "endless";

        m_SpriteMonsterCastle_Left.gameObject.SetActive(false);
        m_SpriteMonsterCastle_Right.gameObject.SetActive(false);

        m_POPInfitiniteDungeon.Open();
      }
    }
    else
    {
      m_POPStageInfo.StartEffect(nStartStage, nWithHero, gModeMissionDungeon, gModeDungeonInfinite);
    }

    m_Start = false;

    // Every pooled object is returned before the new round, so nothing from the previous stage
    // survives.
    for (int i = 0; i < m_Monster.Length; i++)
    {
      m_Monster[i].Remove(false);
    }

    for (int i = 0; i < m_EffectGetItem.Length; i++)
    {
      m_EffectGetItem[i].Remove();
    }

    for (int i = 0; i < m_HeroTeamArrow.Length; i++)
    {
      m_HeroTeamArrow[i].Remove();
    }

    for (int i = 0; i < m_HeroArrow.Length; i++)
    {
      m_HeroArrow[i].Remove();
    }

    for (int i = 0; i < m_MonsterArrow.Length; i++)
    {
      m_MonsterArrow[i].Remove();
    }

    RemoveAllHeroTeam();

    m_UIWarnning.gameObject.SetActive(false);
    m_UIWarnningTime.gameObject.SetActive(false);
    this.gameObject.SetActive(true);

    if (m_HeroSpine.gameObject.activeSelf)
    {
      m_HeroSpine.SetFirstStage();
    }

    PAUSE = false;
    gHeroTeamGoal = false;

    m_FirstArrow = true;
    m_EndSkill = true;
    // Seeding the spawn clock at 2 makes the first monster appear on the first running tick.
    m_Frame = 2;

    m_DamageCount = 0;

    m_ShowStage = 0;

    REMOVE_COUNT = 0;
    CREATE_COUNT = 0;

    m_UIStageGage.fillAmount = 0f;

    MagicHero8Off(false);

    gFinishReserve = -1;

    m_CameraTotal = 0;
    m_Camera = 0;
    m_Hero19DieCount = 0;

    m_UIButtonSkillSprite.fillAmount = 0;
    m_UIGold.text = DEF.GOLD.ToString();
    m_UICash.text = DEF.Cash.ToString();
    m_UISoul.text = DEF.ARTIFACT.ToString();

    m_UIDiamond.text = DEF.Diamond.ToString();

    m_UISoulImage.gameObject.SetActive(true);
    m_UIDiamondImage.gameObject.SetActive(false);

    if (gModeMissionDungeon)
    {
      m_UISoulImage.gameObject.SetActive(false);
      m_UIDiamondImage.gameObject.SetActive(true);
    }


    // SetStageInfo returns at once here because m_Start is false. The labels set directly in this
    // method stand until StartStage.
    SetStageInfo();

    NOW_LEVEL = DEF.LEVEL();
    m_ShowLevel = NOW_LEVEL;

    m_TempStr.Remove(0, m_TempStr.Length);

    if (NOW_LEVEL < 80)
    {
      m_TempStr.Append("LV.");
      m_TempStr.Append(NOW_LEVEL);
    }
    else
    {
      m_TempStr.Append("LV.MAX");
    }
    m_UILevel.text = m_TempStr.ToString();

    HERO_MP = 0;

    // NOW_STAGE depends on the mode flags and CREATE_COUNT, which are reset above, so the castle
    // HP must be read after them.
    m_CastleHP = DEF_Balancing.get_Castle_MaxHP(NOW_STAGE);

    m_UIGageCastle.fillAmount = 1f;

    // Refills the hero's HP to the maximum and forces the HP, MP and EXP labels to redraw.
    RefreshInfo();

    gWithHero = nWithHero;
    // Built after CREATE_COUNT is reset and the mode flags are set, because the pattern depends on
    // NOW_STAGE.
    INIT_CREATE_LIST();

    m_UIAuto.gameObject.SetActive(false);
    m_UIStage.gameObject.SetActive(true);
    m_UIIngCount.gameObject.SetActive(false);
    m_UITime.gameObject.SetActive(true);

    // The round lasts 90 seconds from the current server time.
    gGameTime = DEF.gServerTime + (90 * 1000);

    if (gModeDungeonInfinite)
    {
      // Infinite mode shows the distance, starting at 0m, beside the best total.
      m_UIStage.text = "0m";
      m_TempStr.Remove(0, m_TempStr.Length);
      m_TempStr.Append(DEF.gInfiniteBestTotal);
      m_UIStageBest.text = m_TempStr.ToString();
      m_UIIngCount.gameObject.SetActive(false);
      m_POPStageHero.gameObject.SetActive(false);
      m_UIAuto.gameObject.SetActive(false);
      RefreshAutoSkill();
    }
    else
    {
      m_UIIngCount.gameObject.SetActive(false);
      m_POPStageHero.InitStartStage(nMissionDungeon);
      if (DEF.AutoTicket > 0)
      {
        m_UIAuto.gameObject.SetActive(true);
        m_UIAutoSkill.gameObject.SetActive(false);
        m_TempStr.Remove(0, m_TempStr.Length);

        if (gAutoTicketMax < 1000)
        {
          // Shows the current run: with a maximum of 5 and 3 tickets left, the label reads "3 /
          // 5". The close button appears only in unlimited mode.
          m_TempStr.Append((gAutoTicketMax - DEF.AutoTicket + 1).ToString());
          m_TempStr.Append(" / ");
          m_TempStr.Append(gAutoTicketMax.ToString());
          m_UIAuto.text = m_TempStr.ToString();
          m_UIAutoClose.gameObject.SetActive(false);
        }
        else
        {
          m_UIAuto.text = "무한 자동전투";
          m_UIAutoClose.gameObject.SetActive(true);
        }
        RefreshAutoSkill();
      }
      else
      {
        m_UIAuto.gameObject.SetActive(false);
        RefreshAutoSkill();
      }
    }
  }

  /// <summary>
  /// A paused stage still counts as playing.
  /// </summary>
  public bool IsPlay()
  {
    if (PAUSE)
    {
      return true;
    }

    return m_Start;
  }

  /// <summary>
  /// Toggles the exit reservation, using the ticket maximum as the marker value.
  /// </summary>
  public void OnClick_FinishAuto()
  {
    if (gFinishReserve < 0)
    {
      gFinishReserve = gAutoTicketMax;
    }
    else
    {
      gFinishReserve = -1;
    }
  }

  /// <summary>
  /// Only redraws the auto-skill controls. This method itself does not change DEF.gAutoSkill.
  /// </summary>
  public void OnClick_SkillAuto()
  {
    RefreshAutoSkill();
  }

  /// <summary>
  /// Each buff icon is fully opaque while its expiry time is later than the server time, and dimmed
  /// to 0.2 otherwise. The on/off buttons follow DEF.gAutoSkill.
  /// </summary>
  public void RefreshAutoSkill()
  {
    m_UIAutoSkill.gameObject.SetActive(false);
    m_UIIconSkill_1.alpha = 0.2f;
    if (DEF.gSkill_1_Weapon > DEF.gServerTime)
    {
      m_UIIconSkill_1.alpha = 1;
    }
    m_UIIconSkill_2.alpha = 0.2f;
    if (DEF.gSkill_2_Gold > DEF.gServerTime)
    {
      m_UIIconSkill_2.alpha = 1;
    }
    m_UIIconSkill_3.alpha = 0.2f;
    if (DEF.gSkill_3_Skill > DEF.gServerTime)
    {
      m_UIIconSkill_3.alpha = 1;
    }
    m_UIIconSkill_4.alpha = 0.2f;
    if (DEF.gSkill_4_Pet > DEF.gServerTime)
    {
      m_UIIconSkill_4.alpha = 1;
    }

    if (DEF.gAutoSkill == 0)
    {
      m_UIAutoSkill_On.gameObject.SetActive(false);
      m_UIAutoSkill_Off.gameObject.SetActive(true);
    }
    else
    {
      m_UIAutoSkill_On.gameObject.SetActive(true);
      m_UIAutoSkill_Off.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Setting the cached values to -1 forces SetHeroInfo to redraw them. Setting HERO_HP to the
  /// maximum heals the hero fully.
  /// </summary>
  public void RefreshInfo()
  {
    m_ShowHeroHP = -1;
    m_ShowHeroMP = -1;
    m_ShowHeroEXP = -1;

    m_MaxHP = DEF_Balancing_Weapon.HP_MAX(false);
    DEF_Balancing.HERO_HP = m_MaxHP;

    SetHeroInfo();

    m_TempStr.Remove(0, m_TempStr.Length);
    m_TempStr.Append("LV.");
    m_TempStr.Append(DEF_Balancing_Weapon.getSkillLevel(false).ToString());
    // When DEF.gSkill_3_Skill is above 0, the skill level label gets a gold "(+1)" suffix.
    if (DEF.gSkill_3_Skill > 0)
    {
      m_TempStr.Append(" [FFC300FF]");
      m_TempStr.Append("(+1)");
    }
    m_UIButtonSkillLevel.text = m_TempStr.ToString();
  }

  /// <summary>
  /// Closes the fail popup, resets each monster and the hero, refills HP and restarts touch
  /// automation.
  /// </summary>
  public void Retry()
  {
    m_FirstArrow = true;

    m_POPStageResultFail.gameObject.SetActive(false);

    for (int i = 0; i < m_Monster.Length; i++)
    {
      m_Monster[i].RetryStage();
    }

    m_HeroSpine.SetFirstStage();
    RefreshInfo();
    touch_fight.gTouchTime = 0;
    m_Touch.AutoStart();
  }

  /// <summary>
  /// Starts spawning and, outside infinite mode, touch automation. In hero mode the first-time
  /// popup opens when the best stage is 1 or FocusStage is -100. FocusStage then becomes -1000, so
  /// that flag triggers the popup only once.
  /// </summary>
  public void StartStage()
  {
    m_Start = true;
    touch_fight.gTouchTime = 0;

    if (gModeDungeonInfinite == false)
    {
      m_Touch.AutoStart();
    }

    if (IsHeroMODE)
    {
      if (DEF.HeroBestHeroMode == 1 || DEF.FocusStage == -100)
      {
        if (DEF.FocusStage == -100)
        {
          DEF.FocusStage = -1000;
        }
        OnClick_Open_ModeFirstPOP();
      }
    }
  }

  /// <summary>
  /// m_FirstArrow makes the first MakeArrow after a start or retry only refresh the hero, without
  /// shooting. m_EndSkill is false while the skill coroutine runs, which blocks both normal arrows
  /// and a new skill.
  /// </summary>
  private bool m_FirstArrow = true;
  private bool m_EndSkill = true;

  public void OnClick_Open_ModeFirstPOP()
  {
    m_POPHeroModeFirst.Play();
    PAUSE = true;
  }

  public void OnClick_Close_ModeFirstPOP()
  {
    m_POPHeroModeFirst.OnClick_Close();
    PAUSE = false;
  }

  public void MakeArrow(int nCount, HeroArrow.SORT nSort)
  {

    if (gModeDungeonInfinite)
    {
      return;
    }

    if (PAUSE)
    {
      return;
    }

    if (m_FirstArrow)
    {
      m_HeroSpine.Refresh();
      m_FirstArrow = false;
      return;
    }

    if (m_EndSkill == false)
    {
      return;
    }

      for (int i = 0; i < m_HeroArrow.Length; i++)
      {
        // Fires the first weapon from the ARROW list at the hero's current angle, using the first
        // pooled arrow that accepts it.
        if (m_HeroArrow[i].Create(nCount, nSort,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0], m_HeroSpine.GetAngle()))
        {
          return;
        }
      }
  }

  public void MakeMonsterArrow(Monster nMonster, int nMonsterNum, Vector3 nWorldPos, long nDamage)
  {
    for (int i = 0; i < m_MonsterArrow.Length; i++)
    {
      if (m_MonsterArrow[i].Create(nMonster, nMonsterNum, nDamage, nWorldPos))
      {
        return;
      }
    }
  }

  public void RemoveAllMonster()
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      // Passes true, as AttackMonsterOneKill does, while the stage resets pass false.
      m_Monster[i].Remove(true);
    }
  }

  public void RemoveAllHeroTeam()
  {
    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      m_HeroTeamSpine[i].Remove(false);
    }
  }

  public void OnClick_GoMain(bool nADSCounting)
  {
    // Leaving for the main page also shows the banner and returns every monster to the pool.
    m_Root.GoMain(false, nADSCounting, true);

    MyAdmob.GetInstance().ShowBanner();
    m_Start = false;

    for (int i = 0; i < m_Monster.Length; i++)
    {
      m_Monster[i].Remove(false);
    }
  }

  public void OnClick_GoHero()
  {
    m_UIBackGround.spriteName = "back";
    m_Root.GoHero(true, false);

    m_Start = false;

    for (int i = 0; i < m_Monster.Length; i++)
    {
      m_Monster[i].Remove(false);
    }
  }

  public void RatePOP_First()
  {
    m_Root.OpenRatePOP_First();
  }

  public void RatePOP_Second()
  {
    m_Root.OpenRatePOP_Second();
  }

  public void OnClick_Skill()
  {

    // Fires only while the game is not over and the previous skill has finished.
    if (CheckGameOver() || m_EndSkill == false)
    {
      return;
    }

    // A skill costs 100 MP, so 130 MP leaves 30. Below 100 the click does nothing and no arrows
    // start.
    if (HERO_MP >= 100)
    {
      m_EndSkill = false;
      DEF.MISSION_DO(EN_MISSION.SKILL);
      HERO_MP -= 100;
      m_UIButtonSkill.StartMotion(MotionEffect.TYPE.ZERO_BIG_ZERO);
    }
    else
    {
      return;
    }

    StartCoroutine(MakeSkillArrow());
  }

  /// <summary>
  /// Launches up to skill-level arrows from the 10-slot pool, 0.2 s apart, then waits 0.2 s more
  /// before allowing the next skill. Skill level 3 gives arrows at 0, 0.2 and 0.4 s, and m_EndSkill
  /// returns to true at 0.6 s. A level of 0 or below still launches one arrow, because the count
  /// check comes after the first create.
  /// </summary>
  private IEnumerator MakeSkillArrow()
  {
    int tOffset = 0;
    int tCount = (int)DEF_Balancing_Weapon.getSkillLevel(false);
    for (int i = 0; i < m_HeroArrowSkill.Length; i++)
    {
      if (m_HeroArrowSkill[i].Create(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0]))
      {
        tOffset++;
        if (tOffset >= tCount)
        {
          break;
        }

        yield return new WaitForSeconds(0.2f);
      }
    }

    yield return new WaitForSeconds(0.2f);
    m_EndSkill = true;

    yield return null;
  }

  public long MonsterKillCount()
  {
    return REMOVE_COUNT;
  }

  public void GameOver(bool nTimeOver)
  {
    // Opens the fail popup only once, and never while the clear popup is showing.
    if (m_POPStageResultClear.gameObject.activeSelf == false)
    {
      if (m_POPStageResultFail.gameObject.activeSelf == false)
      {
        SetHeroInfo();
        m_POPStageResultFail.Open(nTimeOver);
        m_Touch.AutoEnd();
        m_Start = false;
      }
    }
  }

  public void Clear()
  {
    // Infinite mode never clears. A stage that has already failed cannot clear either.
    if (gModeDungeonInfinite)
    {
      return;
    }

    if (m_POPStageResultFail.gameObject.activeSelf == false)
    {
      DEF.MISSION_DO(EN_MISSION.STAGE_CLEAR);
      m_POPStageResultClear.Open();
      m_Touch.AutoEnd();
    }
  }

  public void StartLevelUP()
  {
    m_POPLevelUP.Open();
    PAUSE = true;
  }

  public void EndLevelUP()
  {
    PAUSE = false;
    RefreshInfo();

    // A normal stage whose last kill happened while the level-up popup was open clears once the
    // popup closes.
    if (REMOVE_COUNT >= MONSTER_MAX)
    {
      if (IsHeroMODE == false)
      {
        Clear();
      }
    }
  }

  /// <summary>
  /// Infinite mode ends only when no team hero is alive. Other modes end when HP reaches 0, when a
  /// normal stage has removed MONSTER_MAX monsters, or when a hero-mode castle falls. OnClick_Skill
  /// also uses this to block skills.
  /// </summary>
  public bool CheckGameOver()
  {
    if (gModeDungeonInfinite)
    {
      for (int i = 0; i < m_HeroTeamSpine.Length; i++)
      {
        if (m_HeroTeamSpine[i].IsLive)
        {
          return false;
        }
      }
      return true;
    }

    if (DEF_Balancing.HERO_HP <= 0 || (REMOVE_COUNT >= MONSTER_MAX && IsHeroMODE == false) || (gHeroTeamGoal && IsHeroMODE))
    {
      return true;
    }
    return false;
  }

  public bool GetWeaponItem(DEF_Balancing_Weapon.WEAPON nWeapon, int nLevel, Vector3 nPos, int nMonster)
  {
    // No weapon drops once exactly MONSTER_MAX monsters have been removed in normal mode. A
    // successful drop flags the weapon as new on the main page.
    if (REMOVE_COUNT == MONSTER_MAX && !IsHeroMODE)
    {
      return false;
    }

    if (m_EffectGetWeapon.StartEffect(nWeapon, nLevel))
    {
      page_main.NEW_WEAPON[(int)nWeapon] = true;
      return true;
    }

    return false;
  }

  public void GetCash(long nCount, Vector3 nPos, int nMonster)
  {
    // Uses the first free pickup effect. The drop is lost if all 50 are busy.
    for (int i = 0; i < m_EffectGetItem.Length; i++)
    {
      if (m_EffectGetItem[i].CreateCash(nCount, nPos, nMonster))
      {
        break;
      }
    }
  }

  public void GetGold(long nCount, Vector3 nPos, int nMonster)
  {
    for (int i = 0; i < m_EffectGetItem.Length; i++)
    {
      if (m_EffectGetItem[i].CreateGold(nCount, nPos, nMonster))
      {
        break;
      }
    }
  }

  public void RemoveDamageEffect(int nCreateCount)
  {

    for (int i = 0; i < m_EffectDamage.Length; i++)
    {
      m_EffectDamage[i].CheckRemove(nCreateCount);
    }
  }

  /// <summary>
  /// Positions at x 520 or beyond count as reaching the castle. Each hit removes 5 HP, so a castle
  /// at 12 goes 7, 2, then -3 and falls on the third hit. The method still returns true after the
  /// castle has fallen, and it always returns false in infinite mode.
  /// </summary>
  public bool DamageTarget(bool nAttackerIsOther, float nPosX, int nHero)
  {
    if (gModeDungeonInfinite == false)
    {
      if (nPosX >= 520)
      {
        if (m_CastleHP > 0)
        {
          m_CastleHP -= 5;
          m_CastleDamageTimer = 1;

          if (m_CastleHP <= 0)
          {
            gHeroTeamGoal = true;
            RemoveAllMonster();
            Clear();
          }
        }

        return true;
      }
    }

    return false;
  }

  public void OnClick_Go_Main()
  {
    m_Touch.AutoEnd();
    m_POPGoMain.OnClick_Close();
    // Hero mode returns to the hero page. Otherwise the visible auto label tells GoMain that auto
    // battle was running.
    if (IsHeroMODE)
    {
      m_Root.GoHero(true, false);
    }
    else
    {
      bool tAuto = false;
      if (m_UIAuto.gameObject.activeSelf)
      {
        tAuto = true;
      }
      m_Root.GoMain(false, false, tAuto);
    }
    MyAdmob.GetInstance().ShowPOP(false);
  }

  public void OnClick_Go_Main_Cancel()
  {
    m_POPGoMain.OnClick_Close();
    PAUSE = false;
  }

  public static bool IsHeroMODE
  {
    get
    {
      return gWithHero;
    }
  }

  /// <summary>
  /// Scans the live monsters for the given job. nOther does not affect the result.
  /// </summary>
  public bool FindJobInMyTeamAtField(DEF_Balancing_Hero.JOB nJob, bool nOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive && m_Monster[i].UnitJob() == nJob)
      {
        return true;
      }
    }

    return false;
  }

  public int Hero19_GetDieCount(bool nHero19IsOther = false)
  {
    return m_Hero19DieCount;
  }

  public void Hero19_Die(bool nHero19IsOther)
  {
    m_Hero19DieCount++;
    // The count is capped at 10 and reset at stage start.
    m_Hero19DieCount = (m_Hero19DieCount > 10) ? 10 : m_Hero19DieCount;
  }

  /// <summary>
  /// This stage never runs as PvP.
  /// </summary>
  public bool IsPVP()
  {
    return false;
  }

  public void StartDamageEffect(long nDamage, Vector3 nPos, bool nHead = false, int nMonster = 0, int nCreateCount = 0, bool nCritical = false, bool nSuperCrt = false, bool nNormal = false)
  {

    for (int i = 0; i < m_EffectDamage.Length; i++)
    {
      // Each damage popup that appears also grants field energy.
      if (m_EffectDamage[i].Create(nDamage, nPos, m_DamageCount, nHead, nMonster, nCreateCount, nCritical, nSuperCrt, nNormal))
      {
        m_DamageCount++;

        GetEnergyFromField(false, false);
        break;
      }
    }
  }

  /// <summary>
  /// Picks the live monster with the smallest signed x offset from the attacker, which is the
  /// leftmost one. With monsters at 300 and 100 and the attacker at 200, the offsets are 100 and
  /// -100, so it picks the one at 100. It returns null when no live monster is within 10000 to the
  /// right.
  /// </summary>
  public GameObject GetFrontTarget(bool nIsAttackOther, float nAttackerPosx)
  {
    float nGetX = 10000.0f;
    int nGetIndex = -1;

    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        float tGab = m_Monster[i].transform.localPosition.x - nAttackerPosx;

        if (tGab < nGetX)
        {
          nGetX = tGab;
          nGetIndex = i;
        }
      }
    }

    if (nGetIndex >= 0)
    {
      return m_Monster[nGetIndex].gameObject;
    }

    return null;
  }

  public bool CanIAttackTarget(int nHero, Vector3 nVec, float nRange, bool nOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        float x = m_Monster[i].transform.localPosition.x - nVec.x;

        // The signed offset means a monster behind the attacker is always in range.
        if (x < nRange)
        {
          return true;
        }
      }
    }

    if (gModeDungeonInfinite == false)
    {
      // Outside infinite mode, heroes other than 7 and 9 also treat the castle at x 570 as a
      // target. With range 100, any attacker past x 470 qualifies.
      if (nHero != 7 && nHero != 9)
      {
        if ((570 - nRange) < nVec.x)
        {
          return true;
        }
      }
    }

    return false;
  }

  public bool IsMonsterInField()
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].gameObject.activeSelf)
      {
        // Counts only active monsters left of x 700.
        if (m_Monster[i].transform.localPosition.x < 700)
        {
          return true;
        }
      }
    }

    return false;
  }

  /// <summary>
  /// The mirror of CanIAttackTarget for monsters attacking leftward. It checks the team heroes, and
  /// outside infinite mode also the main hero.
  /// </summary>
  public bool CanIAttackHero(Vector3 nVec, float nRange)
  {
    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      if (m_HeroTeamSpine[i].gameObject.activeSelf)
      {
        float x = nVec.x - m_HeroTeamSpine[i].transform.localPosition.x;

        if (x < nRange)
        {
          return true;
        }
      }
    }

    if (gModeDungeonInfinite == false)
    {
      float x2 = nVec.x - m_HeroSpine.transform.localPosition.x;

      if (x2 < nRange)
      {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Spawns the number of units the balancing table gives, using consecutive free slots and an
  /// increasing index. Each spawned unit is added to the hero counter of the active mode's popup.
  /// </summary>
  public void CreateTeamHero(int nStartingListIndex, int nHero, bool nCreateIsOther)
  {
    int tCreateHero = nHero;
    int tCount = 1;
    int tCreateCount = 0;

    tCount = DEF_Balancing.getCreateHeroTeamCount(tCreateHero, nCreateIsOther);
    DEF_Balancing.Effect_CallHero(tCreateHero, gameObject, nCreateIsOther);

    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      if (m_HeroTeamSpine[i].Create(tCreateHero, tCreateCount))
      {
        tCreateCount++;

        if (gModeDungeonInfinite)
        {
          m_POPInfitiniteDungeon.AddHeroCount(nStartingListIndex);
        }
        else
        {
          m_POPStageHero.AddHeroCount(nStartingListIndex);
        }

        if (tCreateCount >= tCount)
        {
          break;
        }
      }
    }
  }

  public void RemoveTeamHero(int nHero, bool nOther)
  {
    if (gModeDungeonInfinite)
    {
      // In infinite mode, losing a team hero may end the run, because the team is the only side
      // that can lose.
      if (CheckGameOver())
      {
       GameOver(false);
      }
    }
    else
    {
      m_POPStageHero.RemoveHero(nHero);
    }
  }

  public void MakeTeamArrow(HeroTeamSpine nHero, bool nSkill)
  {
    for (int i = 0; i < m_HeroTeamArrow.Length; i++)
    {
      if (m_HeroTeamArrow[i].Create(nHero, nSkill))
      {
        return;
      }
    }
  }

  public void DamageNearByTarget(int nAttackHero, int nGab, float nPosx, bool nDamagerIsOther = false)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        // The window is open at both ends: position 300 with gap 50 hits monsters strictly between
        // 250 and 350.
        if (m_Monster[i].transform.localPosition.x > nPosx - nGab)
        {
          if (m_Monster[i].transform.localPosition.x < nPosx + nGab)
          {
            m_Monster[i].DamageByTeamArrow(nAttackHero, 1f, false);
          }
        }
      }
    }
  }

  public void MagicHero8_Heart(bool nAttakerIsOther)
  {
    m_Hero8Effect.gameObject.SetActive(true);

    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        m_Monster[i].DamagedByMagicHero8();
      }
    }
  }

  public void MagicHero20_AllAttack(bool nAttakerIsOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        // Damage is dealt as attacker 19 with multiplier 1.
        m_Monster[i].DamageByTeamArrow(19, 1f, false);
      }
    }
  }

  public void MagicHero8Off(bool nOther)
  {
    m_Hero8Effect.gameObject.SetActive(false);
  }

  public int IsPlayHero(int nHero, bool nFinderIsOther = false)
  {
    int tPlay = 0;
    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      if (m_HeroTeamSpine[i].IsLive)
      {
        if (m_HeroTeamSpine[i].HERO == nHero)
        {
          tPlay++;
        }
      }
    }

    return tPlay;
  }

  public void AttackMonsterOneKill(int nPercent, bool nAttackerOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        // Random.Range(0, 1000) % 100 is spread evenly over 0..99, so nPercent 30 gives each live
        // monster an independent 30% chance of removal.
        if (UnityEngine.Random.Range(0, 1000) % 100 < nPercent)
        {
          m_Monster[i].Remove(true);
        }
      }
    }
  }

  public void AttackMonsterAllStop(int nTime, bool nAttackerOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        m_Monster[i].Effect_Stop_Start(nTime);
      }
    }
  }

  public void AttackMonsterAllHPDown(float nPercent, bool nAttackerOther)
  {
    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        m_Monster[i].HP_DOWN(nPercent);
      }
    }
  }

  public void AttackMonsterDefenderHPDown(float nPercent, bool nAttackerOther)
  {
  }

  /// <summary>
  /// Infinite mode feeds the dungeon popup and hero mode feeds the stage-hero popup. A plain normal
  /// stage gets no energy.
  /// </summary>
  public void GetEnergyFromField(bool nDie, bool nOther = false)
  {
    if (gModeDungeonInfinite)
    {
      m_POPInfitiniteDungeon.GetEnergyFromField(nDie);
    }
    else
    {
      if (IsHeroMODE)
      {
        m_POPStageHero.GetEnergyFromMonster(nDie);
      }
    }
  }

  public void GetEnergy(int nEnergy, bool nOther = false)
  {
    if (gModeDungeonInfinite)
    {
      // Adds energy and clamps it to the stage maximum: 95 plus 10 with a maximum of 100 gives
      // 100.
      m_POPInfitiniteDungeon.Energy += nEnergy;
      int nEnergyMax = DEF_Balancing_Hero.getEnergyMaxFromStage();
      m_POPInfitiniteDungeon.Energy = m_POPInfitiniteDungeon.Energy > nEnergyMax ? nEnergyMax : m_POPInfitiniteDungeon.Energy;
    }
    else
    {
      m_POPStageHero.Energy += nEnergy;
      int nEnergyMax = DEF_Balancing_Hero.getEnergyMaxFromStage();
      m_POPStageHero.Energy = m_POPStageHero.Energy > nEnergyMax ? nEnergyMax : m_POPStageHero.Energy;
    }
  }

  public void OpenInfinitResult()
  {
    m_POPStageResultFail.gameObject.SetActive(false);

    // Passes the raw scroll distance. The on-screen depth is this value divided by 500.
    m_POPInfitiniteDungeon.OpenResult(m_CameraTotal);
  }

  /// <summary>
  /// Must run before StartStageInfo. It looks up child objects by name, and each pool is filled
  /// with clones of a template child. Each clone is parented beside its template, given its own
  /// scale, deactivated and initialised, and then the template itself is hidden.
  /// </summary>
  public void Init(RootInit nRoot)
  {

    m_Root = nRoot;
    m_RootSprite = m_Root.transform.GetComponent<RootSprite>();
    m_Touch = transform.Find("touch_fight").GetComponent<touch_fight>();
    m_Touch.Init(gameObject);

    m_POPStageHero = transform.Find("pop_stage_hero").GetComponent<pop_stage_hero>();
    m_POPStageHero.Init(this.gameObject, false);

    m_POPStageInfo = transform.Find("pop_stage_info").GetComponent<pop_stage_info>();
    m_POPStageInfo.Init(gameObject);

    m_POPStageResultFail = transform.Find("pop_stage_fail").GetComponent<pop_stage_fail>();
    m_POPStageResultFail.Init(this);

    m_POPStageResultClear = transform.Find("pop_stage_clear").GetComponent<pop_stage_clear>();
    m_POPStageResultClear.Init(this);

    m_POPLevelUP = transform.Find("pop_level_up").GetComponent<pop_level_up>();
    m_POPLevelUP.Init(this);

    m_UIBackGround = transform.Find("background").GetComponent<UISprite>();
    m_UIBackGround1 = m_UIBackGround.transform.Find("back1").GetComponent<UISprite>();
    m_UIBackGround2 = m_UIBackGround.transform.Find("back2").GetComponent<UISprite>();

    m_HeroSpine = transform.Find("HeroSpine").GetComponent<HeroSpine>();
    //#######################################################

    MonsterArrow tMonsterArrow = transform.Find("MonsterArrow").GetComponent<MonsterArrow>();
    // Monster arrows are initialised with this page. Most other pools get this page's GameObject
    // instead.
    for (int i = 0; i < m_MonsterArrow.Length; i++)
    {
      m_MonsterArrow[i] = Instantiate(tMonsterArrow, tMonsterArrow.transform.position, Quaternion.identity) as MonsterArrow;
      m_MonsterArrow[i].transform.parent = tMonsterArrow.transform.parent;
      m_MonsterArrow[i].transform.localScale = new Vector3(50.0f, 50.0f, 50.0f);
      m_MonsterArrow[i].gameObject.SetActive(false);
      m_MonsterArrow[i].Init(this);
    }

    tMonsterArrow.gameObject.SetActive(false);
    //#######################################################

    HeroTeamSpine tHero = transform.Find("HeroTeamSpine").GetComponent<HeroTeamSpine>();
    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      m_HeroTeamSpine[i] = Instantiate(tHero, tHero.transform.position, Quaternion.identity) as HeroTeamSpine;
      m_HeroTeamSpine[i].transform.parent = tHero.transform.parent;
      m_HeroTeamSpine[i].transform.localScale = new Vector3(60.0f, 60.0f, 1f);
      m_HeroTeamSpine[i].gameObject.SetActive(false);
      m_HeroTeamSpine[i].Init(gameObject, false);
    }

    tHero.gameObject.SetActive(false);

    //#######################################################

    HeroArrow tHeroArrow = transform.Find("HeroArrow").GetComponent<HeroArrow>();
    for (int i = 0; i < m_HeroArrow.Length; i++)
    {
      m_HeroArrow[i] = Instantiate(tHeroArrow, tHeroArrow.transform.position, Quaternion.identity) as HeroArrow;
      m_HeroArrow[i].transform.parent = tHeroArrow.transform.parent;
      m_HeroArrow[i].transform.localScale = new Vector3(70.0f, 70.0f, 70.0f);
      m_HeroArrow[i].gameObject.SetActive(false);
      m_HeroArrow[i].Init(gameObject, false);
    }

    tHeroArrow.gameObject.SetActive(false);

    //#######################################################

    HeroTeamArrow tHeroTeamArrow = transform.Find("HeroTeamArrow").GetComponent<HeroTeamArrow>();
    for (int i = 0; i < m_HeroTeamArrow.Length; i++)
    {
      m_HeroTeamArrow[i] = Instantiate(tHeroTeamArrow, tHeroTeamArrow.transform.position, Quaternion.identity) as HeroTeamArrow;
      m_HeroTeamArrow[i].transform.parent = tHeroTeamArrow.transform.parent;
      m_HeroTeamArrow[i].transform.localScale = new Vector3(70.0f, 70.0f, 70.0f);
      m_HeroTeamArrow[i].gameObject.SetActive(false);
      m_HeroTeamArrow[i].Init(gameObject, false);
    }

    tHeroTeamArrow.gameObject.SetActive(false);

    //#######################################################

    HeroArrowSkill tHeroArrowSkill = transform.Find("HeroArrowSkill").GetComponent<HeroArrowSkill>();
    for (int i = 0; i < m_HeroArrowSkill.Length; i++)
    {
      m_HeroArrowSkill[i] = Instantiate(tHeroArrowSkill, tHeroArrowSkill.transform.position, Quaternion.identity) as HeroArrowSkill;
      m_HeroArrowSkill[i].transform.parent = tHeroArrowSkill.transform.parent;
      m_HeroArrowSkill[i].transform.localScale = new Vector3(80.0f, 80.0f, 80.0f);
      m_HeroArrowSkill[i].gameObject.SetActive(false);
      m_HeroArrowSkill[i].Init(gameObject, false);
    }

    tHeroArrowSkill.gameObject.SetActive(false);

    //#######################################################

    Monster tMonster = transform.Find("Monster").GetComponent<Monster>();
    for (int i = 0; i < m_Monster.Length; i++)
    {
      m_Monster[i] = Instantiate(tMonster, tMonster.transform.position, Quaternion.identity) as Monster;
      m_Monster[i].transform.parent = tMonster.transform.parent;
      // The negative x scale flips the monster sprite horizontally.
      m_Monster[i].transform.localScale = new Vector3(-180.0f, 180.0f, 0f);
      m_Monster[i].gameObject.SetActive(false);
      m_Monster[i].Init(this);
    }

    tMonster.gameObject.SetActive(false);

    //#######################################################

    m_EffectGetWeapon = transform.Find("pop_stage_hero").Find("effect_getweapon").GetComponent<effect_getweapon>();
    m_EffectGetWeapon.Init();

    effect_getitem tEffectGetItem = transform.Find("pop_stage_hero").Find("effect_getitem").GetComponent<effect_getitem>();
    for (int i = 0; i < m_EffectGetItem.Length; i++)
    {
      m_EffectGetItem[i] = Instantiate(tEffectGetItem, tEffectGetItem.transform.position, Quaternion.identity) as effect_getitem;
      m_EffectGetItem[i].transform.parent = tEffectGetItem.transform.parent;
      m_EffectGetItem[i].transform.localScale = new Vector3(80.0f, 80.0f, 0f);
      m_EffectGetItem[i].gameObject.SetActive(false);
      m_EffectGetItem[i].Init();
    }

    tEffectGetItem.gameObject.SetActive(false);

    effect_damage tEffectDamage = transform.Find("effect_damage").GetComponent<effect_damage>();
    for (int i = 0; i < m_EffectDamage.Length; i++)
    {
      m_EffectDamage[i] = Instantiate(tEffectDamage, tEffectDamage.transform.position, Quaternion.identity) as effect_damage;
      m_EffectDamage[i].transform.parent = tEffectDamage.transform.parent;
      m_EffectDamage[i].transform.localScale = new Vector3(80.0f, 80.0f, 1f);
      m_EffectDamage[i].gameObject.SetActive(false);
      m_EffectDamage[i].Init();
    }

    tEffectDamage.gameObject.SetActive(false);

    //#######################################################

    m_UIAuto = transform.Find("UI_Up").Find("Auto").GetComponent<UILabel>();
    m_UIAutoClose = m_UIAuto.transform.Find("close").GetComponent<UISprite>();

    m_UIIconSkill_1 = transform.Find("UI_Up").Find("icon_skill_1").GetComponent<UISprite>();
    m_UIIconSkill_2 = transform.Find("UI_Up").Find("icon_skill_2").GetComponent<UISprite>();
    m_UIIconSkill_3 = transform.Find("UI_Up").Find("icon_skill_3").GetComponent<UISprite>();
    m_UIIconSkill_4 = transform.Find("UI_Up").Find("icon_skill_4").GetComponent<UISprite>();

    m_UIAutoSkill = transform.Find("UI_Up").Find("Auto_Skill").GetComponent<UISprite>();
    m_UIAutoSkill_On = m_UIAutoSkill.transform.Find("button_on").GetComponent<UISprite>();
    m_UIAutoSkill_Off = m_UIAutoSkill.transform.Find("button_off").GetComponent<UISprite>();

    m_UIStage = transform.Find("UI_Up").Find("stage").GetComponent<UILabel>();
    m_UIStageBest = transform.Find("UI_Up").Find("stage").Find("best").GetComponent<UILabel>();
    m_UIIngCount = transform.Find("UI_Up").Find("stage").Find("count").GetComponent<UILabel>();
    m_UIStageGage = transform.Find("UI_Up").Find("stage").Find("gage").GetComponent<UISprite>();

    m_UIHPGage = transform.Find("UI_Down").Find("hp").Find("gage").GetComponent<UISprite>();
    m_UIHP = transform.Find("UI_Down").Find("hp").Find("count").GetComponent<UILabel>();
    m_UIMPGage = transform.Find("UI_Down").Find("mp").Find("gage").GetComponent<UISprite>();
    m_UIMP = transform.Find("UI_Down").Find("mp").Find("count").GetComponent<UILabel>();
    m_UIEXPGage = transform.Find("UI_Down").Find("level").Find("gage").GetComponent<UISprite>();
    m_UIEXP = transform.Find("UI_Down").Find("level").Find("count").GetComponent<UILabel>();
    m_UILevel = transform.Find("UI_Down").Find("level").Find("level").GetComponent<UILabel>();
    m_UIGold = transform.Find("UI_Up").Find("gold").Find("count").GetComponent<UILabel>();
    m_UICash = transform.Find("UI_Up").Find("cash").Find("count").GetComponent<UILabel>();
    m_UISoul = transform.Find("UI_Up").Find("soul").Find("count").GetComponent<UILabel>();
    m_UIDiamond = transform.Find("UI_Up").Find("diamond").Find("count").GetComponent<UILabel>();

    m_UISoulImage = transform.Find("UI_Up").Find("soul").GetComponent<UISprite>();
    m_UIDiamondImage = transform.Find("UI_Up").Find("diamond").GetComponent<UISprite>();

    m_UITime = transform.Find("UI_Up").Find("time").GetComponent<UILabel>();

    m_UIStageHeroMode = transform.Find("heromode").Find("stage").GetComponent<UILabel>();


    m_SpriteMonsterCastle_Left = transform.Find("monster_castle_left").GetComponent<SpriteRenderer>();
    // The right castle and the castle gauge are children of the left castle, so the shake in
    // EffectMosterCastle moves all of them.
    m_SpriteMonsterCastle_Right = m_SpriteMonsterCastle_Left.transform.Find("monster_castle_right").GetComponent<SpriteRenderer>();
    m_UIGageCastle = m_SpriteMonsterCastle_Left.transform.Find("gage").GetComponent<UISprite>();

    m_UIButtonSkill = transform.Find("UI_Down").Find("button_skill").GetComponent<MotionEffect>();
    m_UIButtonSkillSprite = transform.Find("UI_Down").Find("button_skill").GetComponent<UISprite>();
    m_UIButtonSkillLevel = m_UIButtonSkillSprite.transform.Find("level").GetComponent<UILabel>();
    m_POPHeroModeFirst = transform.Find("pop_heromode_first").GetComponent<pop_motion>();

    m_UIHeromodeImage = transform.Find("heromode").GetComponent<UISprite>();


    m_Hero8Effect = transform.Find("Hero8Effect").gameObject;

    m_UIWarnning = transform.Find("waring").GetComponent<UISprite>();
    m_UIWarnningTime = transform.Find("pop_stage_hero").Find("waring_time").GetComponent<UILabel>();


    m_POPStageSelect = transform.Find("pop_stage_select").GetComponent<pop_stage_select>();
    m_POPStageSelect.Init(this);

    m_POPMissionDungeon = transform.Find("pop_mission_dungeon").GetComponent<pop_mission_dungeon>();
    m_POPMissionDungeon.Init(this);

    m_POPInfitiniteDungeon = transform.Find("pop_infinite_dungeon").GetComponent<pop_infinite_dungeon>();
    m_POPInfitiniteDungeon.Init(this);
  }

  /// <summary>
  /// The gauge shows HP over the stage maximum, so 45 of 60 gives 0.75. The left castle alternates
  /// between x 484 and 490 each tick. The timer runs from 2 to 11 and stops on the odd value,
  /// leaving the castle at 490.
  /// </summary>
  private void EffectMosterCastle()
  {
    if (m_CastleDamageTimer > 0)
    {
      float t = m_CastleHP;
      t /= DEF_Balancing.get_Castle_MaxHP(NOW_STAGE);

      m_UIGageCastle.fillAmount = t;

      m_CastleDamageTimer++;
      m_TempVec = m_SpriteMonsterCastle_Left.transform.localPosition;
      if (m_CastleDamageTimer % 2 == 0)
      {
        m_TempVec.x = 484;
      }
      else
      {
        m_TempVec.x = 490;
      }
      m_SpriteMonsterCastle_Left.transform.localPosition = m_TempVec;

      if (m_CastleDamageTimer > 10)
      {
        m_CastleDamageTimer = 0;
      }
    }
  }

  /// <summary>
  /// While the overlay is visible, its alpha pulses over 20 ticks: up from 0 to 0.18 in steps of
  /// 0.02, then down from 0.2 to 0.02. A hidden overlay appears when HP drops below 40% of the
  /// maximum.
  /// </summary>
  private void DrawWarnning(long nTime)
  {
    if (m_Start == false)
    {
      return;
    }

    if (m_UIWarnning.gameObject.activeSelf)
    {
      m_WarnningTimer++;
      int tTimeMod = m_WarnningTimer % 20;
      float t = 0;
      if (tTimeMod < 10)
      {
        t = 0.02f * tTimeMod;
      }
      else
      {
        t = 0.2f - 0.02f * (tTimeMod - 10);
      }

      m_UIWarnning.alpha = t;
    }
    else if (DEF_Balancing.HERO_HP < m_MaxHP * 0.4f)
    {
      m_UIWarnning.gameObject.SetActive(true);
    }

    if (m_UIWarnningTime.gameObject.activeSelf)
    {
      m_UIWarnningTime.text = DEF.GetIngTimeFormat(nTime, false);
    }
  }

  /// <summary>
  /// m_Camera is this tick's scroll amount. m_CameraTotal adds up only forward scrolling.
  /// </summary>
  private int m_WarnningTimer = 0;
  private float m_Camera = 0;
  private int m_CameraTotal = 0;

  /// <summary>
  /// Team heroes moving forward set the scroll first. Only when they give 0 can monsters pushing
  /// from the left scroll the world back, and backward scrolls do not lower the total. Every live
  /// object moves by the same amount, so their positions relative to each other hold. A total of
  /// 1250 shows as "2m".
  /// </summary>
  private void UpdateCameraInfinit()
  {
    m_Camera = GetCameraMoveFromHero();
    if (m_Camera == 0)
    {
      m_Camera = GetCameraMoveFromMonster();
      if (m_Camera == 0)
      {
        return;
      }
    }

    if (m_Camera > 0)
    {
      m_CameraTotal += (int)m_Camera;
    }



    m_POPInfitiniteDungeon.UpdateEmble(m_CameraTotal / 500);
    m_TempStr.Remove(0, m_TempStr.Length);
    m_TempStr.Append((m_CameraTotal / 500).ToString());
    m_TempStr.Append("m");
    m_UIStage.text = m_TempStr.ToString();

    m_TempVec = m_UIBackGround.transform.localPosition;
    m_TempVec.x -= m_Camera;

    // The background wraps to x 0 once it passes -1480.
    m_TempVec.x = (m_TempVec.x < -1480f) ? 0 : m_TempVec.x;
    m_UIBackGround.transform.localPosition = m_TempVec;

    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        m_TempVec = m_Monster[i].transform.localPosition;
        m_TempVec.x -= m_Camera;
        m_Monster[i].transform.localPosition = m_TempVec;
      }
    }

    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      if (m_HeroTeamSpine[i].IsLive)
      {
        m_TempVec = m_HeroTeamSpine[i].transform.localPosition;
        m_TempVec.x -= m_Camera;
        m_HeroTeamSpine[i].transform.localPosition = m_TempVec;
      }
    }

    for (int i = 0; i < m_EffectGetItem.Length; i++)
    {
      if (m_EffectGetItem[i].IsCreate())
      {
        m_TempVec = m_EffectGetItem[i].transform.localPosition;
        m_TempVec.x -= m_Camera;
        m_EffectGetItem[i].transform.localPosition = m_TempVec;
      }
    }

    for (int i = 0; i < m_HeroTeamArrow.Length; i++)
    {
      if (m_HeroTeamArrow[i].IsCreate())
      {
        m_TempVec = m_HeroTeamArrow[i].transform.localPosition;
        m_TempVec.x -= m_Camera;
        m_HeroTeamArrow[i].transform.localPosition = m_TempVec;
      }
    }

    for (int i = 0; i < m_MonsterArrow.Length; i++)
    {
      if (m_MonsterArrow[i].IsCreate())
      {
        m_TempVec = m_MonsterArrow[i].transform.localPosition;
        m_TempVec.x -= m_Camera;
        m_MonsterArrow[i].transform.localPosition = m_TempVec;
      }
    }

  }

  /// <summary>
  /// Returns the MOVE_SPEED of a live team hero standing at x 0 or more, taking hero 22's presence
  /// into account. It returns 0 when no such hero exists.
  /// </summary>
  private float GetCameraMoveFromHero()
  {
    float tMaxMove = 0;

    for (int i = 0; i < m_HeroTeamSpine.Length; i++)
    {
      if (m_HeroTeamSpine[i].IsLive)
      {
        if (m_HeroTeamSpine[i].transform.localPosition.x >= 0)
        {
          if (tMaxMove < m_HeroTeamSpine[i].transform.localPosition.x)
          {
            tMaxMove = (DEF_Balancing_Hero.MOVE_SPEED(m_HeroTeamSpine[i].HERO, false, IsPlayHero(22, false)));
          }
        }
      }
    }

    return tMaxMove;
  }

  private float GetCameraMoveFromMonster()
  {
    float tMaxMove = 0;

    for (int i = 0; i < m_Monster.Length; i++)
    {
      if (m_Monster[i].IsLive)
      {
        // The first live monster at x -150 or less sets a negative scroll of its own speed, which
        // moves the world back.
        if (m_Monster[i].transform.localPosition.x <= -150)
        {
          return -(DEF_Balancing_Monster.MOVE_SPEED(m_Monster[i].MonsterSort));
        }
      }
    }

    return tMaxMove;
  }
}
