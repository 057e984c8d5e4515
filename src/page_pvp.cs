/*
 * Runs a two-sided PvP battle in Unity, where the player's side and an "Other" side each have a
 * base hero, pooled arrows and skill arrows, and up to 50 pooled team units, and this class routes
 * every attack, death and energy gain between them. Init must run first: it clones each template
 * child into its pool and caches the UI nodes. Open and then InitData reset both sides' HP, MP and
 * pools, and StartStage starts a 180-second clock. Each FixedUpdate redraws the HP/MP gauges,
 * firing a skill when MP reaches 100, fires the Other side's arrows on a timed tick, and updates
 * the clock. The match ends when a base's HP in DEF_Balancing reaches zero or the clock runs out,
 * and either opens the result popup.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class page_pvp : MonoBehaviour, InterfaceFightStage
{
    /// <summary>
    /// Last player MP value drawn by SetHeroInfo; InitData sets it to -1 so the first frame always
    /// redraws, because real MP is never negative.
    /// </summary>
    private long m_ShowHeroMP;
    /// <summary>
    /// Live player MP, shared statically; DoSkill spends it in steps of 100 and SetHeroInfo watches
    /// it for changes.
    /// </summary>
    public static long HERO_MP;
    private long m_MaxHP;
    private long m_ShowHeroHP;
    private long m_ShowHeroMPOther;
    public static long HERO_MP_OTHER;
    private long m_ShowHeroHPOther;
    /// <summary>
    /// True until the first MakeArrow call, which only refreshes the hero spine and fires nothing.
    /// </summary>
    private bool m_FirstArrow = true;
    private bool m_FirstOtherArrow = true;
    /// <summary>
    /// Fixed-size pools: each slot is cloned once in Init, and Create on a slot succeeds only when
    /// that slot is free, so these lengths cap how many of each object can exist at once.
    /// </summary>
    private HeroArrow[] m_HeroArrow = new HeroArrow[50];
    private HeroArrowSkill[] m_HeroArrowSkill = new HeroArrowSkill[10];
    private HeroTeamSpine[] m_HeroTeamSpine = new HeroTeamSpine[50];
    /// <summary>
    /// Team arrows get the largest pool, 300 per side, since every live team unit can have arrows
    /// in flight.
    /// </summary>
    private HeroTeamArrow[] m_HeroTeamArrow = new HeroTeamArrow[300];
    private HeroArrow[] m_HeroArrowOther = new HeroArrow[50];
    private HeroArrowSkill[] m_HeroArrowSkillOther = new HeroArrowSkill[10];
    private HeroTeamSpine[] m_HeroTeamSpineOther = new HeroTeamSpine[50];
    private HeroTeamArrow[] m_HeroTeamArrowOther = new HeroTeamArrow[300];
    private Vector3 m_TempVec = new Vector3();
    private StringBuilder m_TempStr = new StringBuilder();
    private int m_OtherArrowLevel;
    private int m_OtherSkillLevel;
    private long m_OtherMaxHP;
    /// <summary>
    /// Divisor for the Other side's MP gauge; Open sets it to 110, while the skill still fires at
    /// 100.
    /// </summary>
    private int m_OtherMaxMP;
    private effect_damage[] m_EffectDamage = new effect_damage[50];
    /// <summary>
    /// True while no skill volley is running; DoSkill clears it and MakeSkillArrow sets it again
    /// when the volley ends, and MakeArrow fires nothing while it is false.
    /// </summary>
    private bool m_EndSkill = true;
    private bool m_EndSkillOther = true;
    private bool m_Start;
    /// <summary>
    /// Death count used by Hero19_Die and passed into the damage formula, capped at 10.
    /// </summary>
    private int m_Hero19DieCount;
    private int m_OtherHero19DieCount;
    /// <summary>
    /// Running index handed to each damage number effect; it only grows during a match and InitData
    /// resets it.
    /// </summary>
    private int m_DamageCount;
    private RootInit m_Root;
    private RootSprite m_RootSprite;
    private touch_fight m_Touch;
    private pop_stage_info m_POPStageInfo;
    private pop_stage_hero m_POPStageHero;
    private pop_stage_hero m_POPStageHeroOther;
    private pop_pvp_game_over m_POPPVPResult;
    private HeroSpine m_HeroSpine;
    private HeroSpine m_HeroSpineOther;
    private UISprite m_UIHPGage;
    private UILabel m_UIHP;
    private UISprite m_UIMPGage;
    private UILabel m_UIMP;
    private MotionEffect m_UIButtonSkill;
    private UISprite m_UIButtonSkillSprite;
    private UILabel m_UIButtonSkillLevel;
    private UISprite m_UIHPGageOther;
    private UILabel m_UIHPOther;
    private UISprite m_UIMPGageOther;
    private UILabel m_UIMPOther;
    private MotionEffect m_UIButtonSkillOther;
    private UISprite m_UIButtonSkillSpriteOther;
    private UILabel m_UIButtonSkillLevelOther;
    private UISprite m_UIStageGage;
    private UILabel m_UIStageTime;
    private UILabel m_UIStageAuto;
    private GameObject m_Hero8EffectOther;
    private GameObject m_Hero8Effect;
    /// <summary>
    /// Time accumulated toward the next auto-fire tick of the Other side's arrows.
    /// </summary>
    private float m_FrameOtherArrow;
    /// <summary>
    /// Count of elapsed ticks, used with a modulo to fire only every tTickStep-th tick.
    /// </summary>
    private float m_20FrameOtherArrow;
    /// <summary>
    /// Last whole number of seconds drawn on the stage gauge, so the gauge is only recomputed when
    /// the second changes.
    /// </summary>
    private int m_ShowStage;
    private long m_ShowTime;
    /// <summary>
    /// Server time at which the match ends; StartStage sets it 180000 ahead of gServerTime, and
    /// SetStageInfo converts the difference to seconds with a factor of 0.001.
    /// </summary>
    private long m_GameTime;
    /// <summary>
    /// Static pause switch; while it is set, both MakeArrow and MakeArrowOther return without
    /// firing.
    /// </summary>
    public static bool PAUSE = false;

    /// <summary>
    /// Prepares the scene for a new match: it sets the Other side's fixed stats, resets both heroes
    /// and both unit panels, hides the result popup, and ends with InitData. Init must have run
    /// already, since every field used here is cached there.
    /// </summary>
    public void Open()
    {
        // The Other side's arrow level comes from pop_pvp.gOtherARROW, while the player's comes
        // from the equipped weapon list.
        this.m_OtherArrowLevel = pop_pvp.gOtherARROW;
        // InitData, called at the end of this method, overwrites this value with
        // DEF_Balancing_Weapon.HP_MAX(true).
        this.m_OtherMaxHP = 10000L;
        this.m_OtherMaxMP = 110;
        this.m_OtherSkillLevel = 3;
        this.m_Hero19DieCount = 0;
        this.m_OtherHero19DieCount = 0;
        base.gameObject.SetActive(true);
        this.m_POPStageInfo.StartEffectPVP();
        this.m_POPStageHero.InitStartStage(false);
        this.m_POPStageHeroOther.InitStartStage(false);
        this.m_POPPVPResult.gameObject.SetActive(false);
        this.m_HeroSpine.SetFirstStage();
        this.m_HeroSpineOther.SetFirstStage();
        // The Auto label is hidden first and shown again only when pop_pvp.gAutoPlay is set, so it
        // never carries over from an earlier match.
        this.m_UIStageAuto.gameObject.SetActive(false);
        if (pop_pvp.gAutoPlay)
        {
            this.m_UIStageAuto.gameObject.SetActive(true);
        }
        this.InitData();
    }

    /// <summary>
    /// Resets the per-match state: mode flags, skill gates, the drawn-value sentinels, both sides'
    /// HP to their maximums, both MP values to zero, and the skill level labels. It then frees
    /// every slot in the arrow, team arrow and team unit pools of both sides.
    /// </summary>
    public void InitData()
    {
        DEF.gAutoTicket = 0L;
        page_stage.gModeMissionDungeon = false;
        page_stage.PAUSE = false;
        this.m_Start = false;
        this.m_FirstArrow = true;
        this.m_EndSkill = true;
        this.m_FirstOtherArrow = true;
        this.m_EndSkillOther = true;
        this.m_DamageCount = 0;
        // A value of -1 can never equal a real HP or MP, so SetHeroInfo redraws all four gauges on
        // the next frame.
        this.m_ShowHeroMP = -1L;
        this.m_ShowHeroHP = -1L;
        this.m_ShowHeroMPOther = -1L;
        this.m_ShowHeroHPOther = -1L;
        // Both the HP maximum and the current HP are set here; SetHeroInfo divides by m_MaxHP, so
        // these two values must agree for the gauge to start full.
        this.m_MaxHP = DEF_Balancing_Weapon.HP_MAX(false);
        DEF_Balancing.HERO_HP = this.m_MaxHP;
        HERO_MP = 0L;
        this.m_OtherMaxHP = DEF_Balancing_Weapon.HP_MAX(true);
        DEF_Balancing.HERO_HP_OTHER = this.m_OtherMaxHP;
        HERO_MP_OTHER = 0L;
        // The shared StringBuilder is cleared before each label is built, so text from the
        // previous label never leaks in. The label reads "LV.n", and a colour-tagged "(+1)" is
        // appended when DEF.gSkill_3_Skill is positive; for example, level 3 with that value set
        // gives "LV.3" plus the tag.
        this.m_TempStr.Remove(0, this.m_TempStr.Length);
        this.m_TempStr.Append("LV.");
        this.m_TempStr.Append(DEF_Balancing_Weapon.getSkillLevel(false).ToString());
        if (DEF.gSkill_3_Skill > 0L)
        {
            this.m_TempStr.Append(" [FFC300FF](+1)");
        }
        this.m_UIButtonSkillLevel.text = this.m_TempStr.ToString();
        this.m_TempStr.Remove(0, this.m_TempStr.Length);
        this.m_TempStr.Append("LV.");
        this.m_TempStr.Append(DEF_Balancing_Weapon.getSkillLevel(true).ToString());
        if (DEF.gSkill_3_Skill > 0L)
        {
            this.m_TempStr.Append(" [FFC300FF](+1)");
        }
        this.m_UIButtonSkillLevelOther.text = this.m_TempStr.ToString();
        // Each slot's Remove is called whether or not it is in use, so no arrow or unit from a
        // previous match survives. Team units are removed with false here, while kills during play
        // pass true.
        for (int i = 0; i < this.m_HeroTeamArrow.Length; i++)
        {
            this.m_HeroTeamArrow[i].Remove();
        }
        for (int i = 0; i < this.m_HeroArrow.Length; i++)
        {
            this.m_HeroArrow[i].Remove();
        }
        for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
        {
            this.m_HeroTeamSpine[i].Remove(false);
        }
        for (int i = 0; i < this.m_HeroTeamArrowOther.Length; i++)
        {
            this.m_HeroTeamArrowOther[i].Remove();
        }
        for (int i = 0; i < this.m_HeroArrowOther.Length; i++)
        {
            this.m_HeroArrowOther[i].Remove();
        }
        for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
        {
            this.m_HeroTeamSpineOther[i].Remove(false);
        }
    }

    /// <summary>
    /// Stops auto mode before leaving, so the touch handler is not left running after the scene
    /// changes.
    /// </summary>
    public void OnClick_Go_Main()
    {
        this.m_Touch.AutoEnd();
        this.m_Root.GoHero(true, true);
    }

    /// <summary>
    /// Starts the clock and auto play. m_Start gates SetStageInfo: until this is called, the clock
    /// shows "03:00" and never times out.
    /// </summary>
    public void StartStage()
    {
        this.m_Start = true;
        touch_fight.gTouchTime = 0L;
        this.m_Touch.AutoStart();
        this.m_GameTime = DEF.gServerTime + 180000L;
    }

    public bool IsPVP()
    {
        return true;
    }

    /// <summary>
    /// A true flag returns the Other side's death count and false returns the player's; each count
    /// is already capped at 10 by Hero19_Die.
    /// </summary>
    public int Hero19_GetDieCount(bool nHero19IsOther)
    {
        if (nHero19IsOther)
        {
            return this.m_OtherHero19DieCount;
        }
        return this.m_Hero19DieCount;
    }

    /// <summary>
    /// Each call adds one death for the chosen side, and the count then stays at 10 at most, so an
    /// 11th death still reads 10.
    /// </summary>
    public void Hero19_Die(bool nHero19IsOther)
    {
        if (nHero19IsOther)
        {
            this.m_OtherHero19DieCount++;
            this.m_OtherHero19DieCount = (this.m_OtherHero19DieCount > 10) ? 10 : this.m_OtherHero19DieCount;
        }
        else
        {
            this.m_Hero19DieCount++;
            this.m_Hero19DieCount = (this.m_Hero19DieCount > 10) ? 10 : this.m_Hero19DieCount;
        }
    }

    /// <summary>
    /// In PvP, no attack can target the hero directly; only team units and the base lines at x =
    /// ±450 are targets.
    /// </summary>
    public bool CanIAttackHero(Vector3 nVec, float nRange)
    {
        return false;
    }

    /// <summary>
    /// Returns the enemy unit with the smallest forward gap from the attacker, where the gap is
    /// measured toward that attacker's enemy side. A unit behind the attacker gives a negative gap
    /// and so wins over any unit ahead. Gaps of 10000 or more are never picked, and null is
    /// returned when no live unit qualifies. For example, a player-side attacker at x 100 facing
    /// Other units at x 150 and x 400 gets gaps of 50 and 300, and picks the unit at 150.
    /// </summary>
    public GameObject GetFrontTarget(bool nIsAttackOther, float nAttackerPosx)
    {
        float nGetX = 10000f;
        int nGetIndex = -1;
        if (nIsAttackOther)
        {
            // When nIsAttackOther is true, the attacker belongs to the Other side, so the search
            // runs over the player's units and the gap is the attacker's x minus the unit's x.
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive)
                {
                    float tGab = nAttackerPosx - this.m_HeroTeamSpine[i].transform.localPosition.x;
                    if (tGab < nGetX)
                    {
                        nGetX = tGab;
                        nGetIndex = i;
                    }
                }
            }
            if (nGetIndex >= 0)
            {
                return this.m_HeroTeamSpine[nGetIndex].gameObject;
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive)
                {
                    float tGab = this.m_HeroTeamSpineOther[i].transform.localPosition.x - nAttackerPosx;
                    if (tGab < nGetX)
                    {
                        nGetX = tGab;
                        nGetIndex = i;
                    }
                }
            }
            if (nGetIndex >= 0)
            {
                return this.m_HeroTeamSpineOther[nGetIndex].gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns true if any live, active enemy unit is within 70% of the given range in front of the
    /// attacker, or if the attacker is that close to the enemy base line at x ±450. For example,
    /// nRange 200 gives tRange 140, so an Other-side attacker at x -320 reaches the player's base
    /// because -450 + 140 = -310 is greater than -320.
    /// </summary>
    public bool CanIAttackTarget(int nHero, Vector3 nVec, float nRange, bool nOther)
    {
        float tRange = nRange * 0.7f;
        if (nOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].gameObject.activeSelf && this.m_HeroTeamSpine[i].IsLive)
                {
                    float tGab = nVec.x - this.m_HeroTeamSpine[i].transform.localPosition.x;
                    if (tGab < tRange)
                    {
                        return true;
                    }
                }
            }
            // The base line check runs only after no unit was in range, so a unit standing in
            // front of the base is reported the same way as the base itself.
            if ((-4.5f * 100f) + tRange > nVec.x)
            {
                return true;
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].gameObject.activeSelf && this.m_HeroTeamSpineOther[i].IsLive)
                {
                    float tGab = this.m_HeroTeamSpineOther[i].transform.localPosition.x - nVec.x;
                    if (tGab < tRange)
                    {
                        return true;
                    }
                }
            }
            if ((4.5f * 100f) - tRange < nVec.x)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Plays the summon effect and then fills free unit slots on the chosen side until
    /// getCreateHeroTeamCount units are placed. Each placed unit receives its index within this
    /// group and adds one to that side's panel count for nStartingListIndex.
    /// </summary>
    public void CreateTeamHero(int nStartingListIndex, int nHero, bool nCreateIsOther)
    {
        int tCreateHero = nHero;
        int tCount = 1;
        int tCreateCount = 0;
        tCount = DEF_Balancing.getCreateHeroTeamCount(tCreateHero, nCreateIsOther);
        // The summon effect plays before any slot is checked, so it shows even when the pool has
        // no free slot.
        DEF_Balancing.Effect_CallHero(tCreateHero, base.gameObject, nCreateIsOther);
        if (nCreateIsOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                // Create returns false for busy slots. tCreateCount counts the units actually
                // placed, so a full pool yields fewer units than requested, and the panel count
                // matches only those placed.
                if (this.m_HeroTeamSpineOther[i].Create(tCreateHero, tCreateCount))
                {
                    tCreateCount++;
                    this.m_POPStageHeroOther.AddHeroCount(nStartingListIndex);
                    if (tCreateCount >= tCount)
                    {
                        return;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].Create(tCreateHero, tCreateCount))
                {
                    tCreateCount++;
                    this.m_POPStageHero.AddHeroCount(nStartingListIndex);
                    if (tCreateCount >= tCount)
                    {
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the side's panel is updated here; the unit object itself must be removed by the caller,
    /// as AttackMonsterOneKill does.
    /// </summary>
    public void RemoveTeamHero(int nHero, bool nOther)
    {
        if (nOther)
        {
            this.m_POPStageHeroOther.RemoveHero(nHero);
        }
        else
        {
            this.m_POPStageHero.RemoveHero(nHero);
        }
    }

    /// <summary>
    /// Calls DamageByTeamArrow with a multiplier of 1 on every live unit of the flagged side whose
    /// x lies strictly between nPosx - nGab and nPosx + nGab. For example, nPosx 100 with nGab 30
    /// hits units at 71 through 129 but not units at 70 or 130.
    /// </summary>
    public void DamageNearByTarget(int nAttackHero, int nGab, float nPosx, bool nDamagerIsOther)
    {
        // A true flag damages units in m_HeroTeamSpineOther, and a false flag damages units in
        // m_HeroTeamSpine.
        if (nDamagerIsOther)
        {
            for (int j = 0; j < this.m_HeroTeamSpineOther.Length; j++)
            {
                if (this.m_HeroTeamSpineOther[j].IsLive && this.m_HeroTeamSpineOther[j].transform.localPosition.x > (nPosx - nGab))
                {
                    if (this.m_HeroTeamSpineOther[j].transform.localPosition.x < (nPosx + nGab))
                    {
                        this.m_HeroTeamSpineOther[j].DamageByTeamArrow(nAttackHero, 1f, false);
                    }
                }
            }
        }
        else
        {
            for (int j = 0; j < this.m_HeroTeamSpine.Length; j++)
            {
                if (this.m_HeroTeamSpine[j].IsLive && this.m_HeroTeamSpine[j].transform.localPosition.x > (nPosx - nGab))
                {
                    if (this.m_HeroTeamSpine[j].transform.localPosition.x < (nPosx + nGab))
                    {
                        this.m_HeroTeamSpine[j].DamageByTeamArrow(nAttackHero, 1f, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards field energy to the panel of the chosen side; nDie is passed through unchanged.
    /// </summary>
    public void GetEnergyFromField(bool nDie, bool nGetIsOther)
    {
        if (nGetIsOther)
        {
            this.m_POPStageHeroOther.GetEnergyFromField(nDie);
        }
        else
        {
            this.m_POPStageHero.GetEnergyFromField(nDie);
        }
    }

    /// <summary>
    /// Adds energy to the player's panel and caps it at getEnergyMaxFromStage; for example, a cap
    /// of 100 with 95 current energy and 10 added leaves 100. The nOther flag is not read.
    /// </summary>
    public void GetEnergy(int nEnergy, bool nOther)
    {
        this.m_POPStageHero.Energy += nEnergy;
        int energyMaxFromStage = DEF_Balancing_Hero.getEnergyMaxFromStage();
        this.m_POPStageHero.Energy = (this.m_POPStageHero.Energy > energyMaxFromStage) ? energyMaxFromStage : this.m_POPStageHero.Energy;
    }

    /// <summary>
    /// In PvP there are never monsters, so this always returns false.
    /// </summary>
    public bool IsMonsterInField()
    {
        return false;
    }

    /// <summary>
    /// Counts the live units of the given hero id on the chosen side. DamageTarget uses these
    /// counts for heroes 5, 17, 18, 20 and 22 as modifiers in the damage formula.
    /// </summary>
    public int IsPlayHero(int nHero, bool nFinderIsOther)
    {
        int tPlay = 0;
        if (nFinderIsOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive && (this.m_HeroTeamSpineOther[i].HERO == nHero))
                {
                    tPlay++;
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive && (this.m_HeroTeamSpine[i].HERO == nHero))
                {
                    tPlay++;
                }
            }
        }
        return tPlay;
    }

    /// <summary>
    /// Hides the heart effect object of the attacking side, the same object MagicHero8_Heart shows.
    /// </summary>
    public void MagicHero8Off(bool nAttackerIsOther)
    {
        if (nAttackerIsOther)
        {
            this.m_Hero8EffectOther.gameObject.SetActive(false);
        }
        else
        {
            this.m_Hero8Effect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the heart effect on the attacker's side, then applies the hero 8 magic to every live
    /// unit of the opposing side.
    /// </summary>
    public void MagicHero8_Heart(bool nAttakerIsOther)
    {
        if (nAttakerIsOther)
        {
            this.m_Hero8EffectOther.gameObject.SetActive(true);
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive)
                {
                    this.m_HeroTeamSpine[i].DamagedByMagicHero8();
                }
            }
        }
        else
        {
            this.m_Hero8Effect.gameObject.SetActive(true);
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive)
                {
                    this.m_HeroTeamSpineOther[i].DamagedByMagicHero8();
                }
            }
        }
    }

    /// <summary>
    /// Hits every live unit of the opposing side once, as if by a team arrow from hero 19 with a
    /// multiplier of 1.
    /// </summary>
    public void MagicHero20_AllAttack(bool nAttakerIsOther)
    {
        if (nAttakerIsOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive)
                {
                    this.m_HeroTeamSpine[i].DamageByTeamArrow(19, 1f, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive)
                {
                    this.m_HeroTeamSpineOther[i].DamageByTeamArrow(19, 1f, false);
                }
            }
        }
    }

    /// <summary>
    /// Spawns one team arrow for the given unit in the first free slot of that unit's side pool;
    /// the side comes from nHero.Other(). If all 300 slots are busy, no arrow is made and nothing
    /// reports it.
    /// </summary>
    public void MakeTeamArrow(HeroTeamSpine nHero, bool nSkill)
    {
        if (nHero.Other())
        {
            for (int i = 0; i < this.m_HeroTeamArrowOther.Length; i++)
            {
                if (this.m_HeroTeamArrowOther[i].Create(nHero, nSkill))
                {
                    return;
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamArrow.Length; i++)
            {
                if (this.m_HeroTeamArrow[i].Create(nHero, nSkill))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reduces the HP of every live unit on the side opposing the attacker by nPercent, through
    /// that unit's HP_DOWN.
    /// </summary>
    public void AttackMonsterAllHPDown(float nPercent, bool nAttackerOther)
    {
        if (nAttackerOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive)
                {
                    this.m_HeroTeamSpine[i].HP_DOWN(nPercent);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive)
                {
                    this.m_HeroTeamSpineOther[i].HP_DOWN(nPercent);
                }
            }
        }
    }

    /// <summary>
    /// Like AttackMonsterAllHPDown, but limited to live units whose hero job is DEFENDER.
    /// </summary>
    public void AttackMonsterDefenderHPDown(float nPercent, bool nAttackerOther)
    {
        if (nAttackerOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive && (DEF_Balancing_Hero.HeroJob(this.m_HeroTeamSpine[i].HERO) == DEF_Balancing_Hero.JOB.DEFENDER))
                {
                    this.m_HeroTeamSpine[i].HP_DOWN(nPercent);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive && (DEF_Balancing_Hero.HeroJob(this.m_HeroTeamSpineOther[i].HERO) == DEF_Balancing_Hero.JOB.DEFENDER))
                {
                    this.m_HeroTeamSpineOther[i].HP_DOWN(nPercent);
                }
            }
        }
    }

    /// <summary>
    /// Applies the stop effect for nTime to every live unit on the side opposing the attacker.
    /// </summary>
    public void AttackMonsterAllStop(int nTime, bool nAttackerOther)
    {
        if (nAttackerOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive)
                {
                    this.m_HeroTeamSpine[i].Effect_Stop_Start(nTime);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive)
                {
                    this.m_HeroTeamSpineOther[i].Effect_Stop_Start(nTime);
                }
            }
        }
    }

    /// <summary>
    /// Each live opposing unit is removed with its own independent nPercent chance. Random.Range(0,
    /// 1000) % 100 gives 0 to 99 evenly, so nPercent 25 removes a unit when the roll is 0 to 24, a
    /// 25% chance. Removal also updates that side's panel through RemoveTeamHero.
    /// </summary>
    public void AttackMonsterOneKill(int nPercent, bool nAttackerOther)
    {
        if (nAttackerOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive && ((UnityEngine.Random.Range(0, 1000) % 100) < nPercent))
                {
                    this.m_HeroTeamSpine[i].Remove(true);
                    this.RemoveTeamHero(this.m_HeroTeamSpine[i].HERO, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
            {
                if (this.m_HeroTeamSpineOther[i].IsLive && ((UnityEngine.Random.Range(0, 1000) % 100) < nPercent))
                {
                    this.m_HeroTeamSpineOther[i].Remove(true);
                    this.RemoveTeamHero(this.m_HeroTeamSpineOther[i].HERO, true);
                }
            }
        }
    }

    /// <summary>
    /// Shows a damage number in the first free effect slot and passes the running index
    /// m_DamageCount. Each shown number also gives the player's side field energy, so when all 50
    /// slots are busy, neither the number nor the energy appears.
    /// </summary>
    public void StartDamageEffect(long nDamage, Vector3 nPos, bool nHead = false, int nMonster = 0, int nCreateCount = 0, bool nCritical = false, bool nSuperCrt = false, bool nNormal = false)
    {
        for (int i = 0; i < this.m_EffectDamage.Length; i++)
        {
            if (this.m_EffectDamage[i].Create(nDamage, nPos, this.m_DamageCount, nHead, nMonster, nCreateCount, nCritical, nSuperCrt, nNormal))
            {
                this.m_DamageCount++;
                this.GetEnergyFromField(false, false);
                return;
            }
        }
    }

    /// <summary>
    /// Fires one player arrow when not paused. The very first call only refreshes the hero spine,
    /// and after that arrows fire only while no skill volley is running. The arrow level is the
    /// first entry of the ARROW weapon list, and the direction is the hero spine's current angle.
    /// </summary>
    public void MakeArrow(int nCount, HeroArrow.SORT nSort)
    {
        if (PAUSE)
        {
            return;
        }
        if (this.m_FirstArrow)
        {
            this.m_HeroSpine.Refresh();
            this.m_FirstArrow = false;
        }
        else if (this.m_EndSkill)
        {
            for (int i = 0; i < this.m_HeroArrow.Length; i++)
            {
                if (this.m_HeroArrow[i].Create(nCount, nSort, DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0], this.m_HeroSpine.GetAngle()))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Applies a hit at the base line: an Other-side attack counts once x is below -450, and a
    /// player attack counts once x is above 450. It returns true whenever the hit reached the base
    /// and false when it fell short. A negative nHero takes exactly 1 HP and gives the attacker's
    /// side field energy. Any other value takes damage from getHeroTeamDamage, using the attacker's
    /// live counts of heroes 5, 17, 18, 20 and 22 and its hero 19 death count.
    /// </summary>
    public bool DamageTarget(bool nAttackerIsOther, float nPosX, int nHero)
    {
        if (nAttackerIsOther)
        {
            if (nPosX < (-4.5f * 100f))
            {
                if (nHero < 0)
                {
                    DEF_Balancing.HERO_HP--;
                    this.GetEnergyFromField(false, true);
                }
                else
                {
                    DEF_Balancing.HERO_HP -= DEF_Balancing.getHeroTeamDamage(nHero, 1f, false, this.IsPlayHero(5, nAttackerIsOther), this.IsPlayHero(17, nAttackerIsOther), this.IsPlayHero(18, nAttackerIsOther), this.IsPlayHero(20, nAttackerIsOther), this.IsPlayHero(22, nAttackerIsOther), this.Hero19_GetDieCount(nAttackerIsOther), nAttackerIsOther);
                    this.m_HeroSpine.Damage();
                }
                // When the base falls, every live unit of the losing side is removed and the
                // result popup opens. The popup's first argument is false when the player's base
                // falls and true when the Other base falls. Clearing m_Start then stops the clock,
                // so no time-over result can follow.
                if (DEF_Balancing.HERO_HP <= 0L)
                {
                    for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
                    {
                        if (this.m_HeroTeamSpine[i].IsLive)
                        {
                            this.m_HeroTeamSpine[i].Remove(true);
                        }
                    }
                    this.m_POPPVPResult.Open(false, false);
                    this.m_HeroSpine.GameOver(false);
                    this.m_Start = false;
                }
                return true;
            }
        }
        else if (nPosX > (4.5f * 100f))
        {
            if (nHero < 0)
            {
                DEF_Balancing.HERO_HP_OTHER--;
                this.GetEnergyFromField(false, false);
            }
            else
            {
                DEF_Balancing.HERO_HP_OTHER -= DEF_Balancing.getHeroTeamDamage(nHero, 1f, false, this.IsPlayHero(5, nAttackerIsOther), this.IsPlayHero(17, nAttackerIsOther), this.IsPlayHero(18, nAttackerIsOther), this.IsPlayHero(20, nAttackerIsOther), this.IsPlayHero(22, nAttackerIsOther), this.Hero19_GetDieCount(nAttackerIsOther), nAttackerIsOther);
                this.m_HeroSpineOther.Damage();
            }
            if (DEF_Balancing.HERO_HP_OTHER <= 0L)
            {
                for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
                {
                    if (this.m_HeroTeamSpineOther[i].IsLive)
                    {
                        this.m_HeroTeamSpineOther[i].Remove(true);
                    }
                }
                this.m_POPPVPResult.Open(true, false);
                this.m_HeroSpineOther.GameOver(false);
                this.m_Start = false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Left empty: in PvP, game over is handled in DamageTarget and SetStageInfo.
    /// </summary>
    public void GameOver(bool nTimeOver)
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// An open result popup is the only signal that the match is over; DoSkill and MakeOtherArrow
    /// both check it before acting.
    /// </summary>
    public bool CheckGameOver()
    {
        if (this.m_POPPVPResult.gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A false nOther searches the player's units and a true nOther searches the Other side's; it
    /// returns true at the first live unit whose job matches.
    /// </summary>
    public bool FindJobInMyTeamAtField(DEF_Balancing_Hero.JOB nJob, bool nOther)
    {
        if (!nOther)
        {
            for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
            {
                if (this.m_HeroTeamSpine[i].IsLive && (this.m_HeroTeamSpine[i].UnitJob() == nJob))
                {
                    return true;
                }
            }
            return false;
        }
        for (int i = 0; i < this.m_HeroTeamSpineOther.Length; i++)
        {
            if (this.m_HeroTeamSpineOther[i].IsLive && (this.m_HeroTeamSpineOther[i].UnitJob() == nJob))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Mirrors MakeArrow for the Other side: the first call only refreshes the spine, arrows are
    /// blocked during that side's skill volley, and the level is the fixed m_OtherArrowLevel
    /// instead of the weapon list.
    /// </summary>
    public void MakeArrowOther(int nCount, HeroArrow.SORT nSort)
    {
        if (PAUSE)
        {
            return;
        }
        if (this.m_FirstOtherArrow)
        {
            this.m_HeroSpineOther.Refresh();
            this.m_FirstOtherArrow = false;
        }
        else if (this.m_EndSkillOther)
        {
            for (int i = 0; i < this.m_HeroArrowOther.Length; i++)
            {
                if (this.m_HeroArrowOther[i].Create(nCount, nSort, this.m_OtherArrowLevel, this.m_HeroSpineOther.GetAngle()))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Must run before Open: it caches every popup, hero and UI node by child name and builds every
    /// pool. Each pool is made from a template child that is cloned N times under the same parent,
    /// scaled, deactivated and initialised with its side flag; the template is then hidden so only
    /// the clones are ever used.
    /// </summary>
    public void Init(RootInit nRoot)
    {
        this.m_Root = nRoot;
        this.m_RootSprite = (RootSprite) this.m_Root.transform.GetComponent(typeof(RootSprite));
        this.m_Touch = (touch_fight) base.transform.Find("touch_fight").GetComponent(typeof(touch_fight));
        this.m_Touch.Init(base.gameObject);
        this.m_POPStageHero = (pop_stage_hero) base.transform.Find("pop_stage_hero").GetComponent(typeof(pop_stage_hero));
        this.m_POPStageHero.Init(base.gameObject, false);
        this.m_POPStageHeroOther = (pop_stage_hero) base.transform.Find("pop_stage_hero_other").GetComponent(typeof(pop_stage_hero));
        this.m_POPStageHeroOther.Init(base.gameObject, true);
        this.m_POPStageInfo = (pop_stage_info) base.transform.Find("pop_stage_info").GetComponent(typeof(pop_stage_info));
        this.m_POPStageInfo.Init(base.gameObject);
        this.m_HeroSpine = (HeroSpine) base.transform.Find("HeroSpine").GetComponent(typeof(HeroSpine));
        this.m_HeroSpine.Init(base.gameObject, false);
        HeroArrow arrow = (HeroArrow) base.transform.Find("HeroArrow").GetComponent(typeof(HeroArrow));
        for (int i = 0; i < this.m_HeroArrow.Length; i++)
        {
            this.m_HeroArrow[i] = GameObject.Instantiate<HeroArrow>(arrow, arrow.transform.position, Quaternion.identity);
            this.m_HeroArrow[i].transform.parent = arrow.transform.parent;
            this.m_HeroArrow[i].transform.localScale = new Vector3(70f, 70f, 70f);
            this.m_HeroArrow[i].gameObject.SetActive(false);
            this.m_HeroArrow[i].Init(base.gameObject, false);
        }
        arrow.gameObject.SetActive(false);
        HeroArrowSkill skill = (HeroArrowSkill) base.transform.Find("HeroArrowSkill").GetComponent(typeof(HeroArrowSkill));
        for (int i = 0; i < this.m_HeroArrowSkill.Length; i++)
        {
            this.m_HeroArrowSkill[i] = GameObject.Instantiate<HeroArrowSkill>(skill, skill.transform.position, Quaternion.identity);
            this.m_HeroArrowSkill[i].transform.parent = skill.transform.parent;
            this.m_HeroArrowSkill[i].transform.localScale = new Vector3(80f, 80f, 80f);
            this.m_HeroArrowSkill[i].gameObject.SetActive(false);
            this.m_HeroArrowSkill[i].Init(base.gameObject, false);
        }
        skill.gameObject.SetActive(false);
        HeroTeamArrow teamArrow = (HeroTeamArrow) base.transform.Find("HeroTeamArrow").GetComponent(typeof(HeroTeamArrow));
        for (int i = 0; i < this.m_HeroTeamArrow.Length; i++)
        {
            this.m_HeroTeamArrow[i] = GameObject.Instantiate<HeroTeamArrow>(teamArrow, teamArrow.transform.position, Quaternion.identity);
            this.m_HeroTeamArrow[i].transform.parent = teamArrow.transform.parent;
            this.m_HeroTeamArrow[i].transform.localScale = new Vector3(70f, 70f, 70f);
            this.m_HeroTeamArrow[i].gameObject.SetActive(false);
            this.m_HeroTeamArrow[i].Init(base.gameObject, false);
        }
        teamArrow.gameObject.SetActive(false);
        HeroTeamSpine spine = (HeroTeamSpine) base.transform.Find("HeroTeamSpine").GetComponent(typeof(HeroTeamSpine));
        for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
        {
            this.m_HeroTeamSpine[i] = GameObject.Instantiate<HeroTeamSpine>(spine, spine.transform.position, Quaternion.identity);
            this.m_HeroTeamSpine[i].transform.parent = spine.transform.parent;
            this.m_HeroTeamSpine[i].transform.localScale = new Vector3(60f, 60f, 1f);
            this.m_HeroTeamSpine[i].gameObject.SetActive(false);
            this.m_HeroTeamSpine[i].Init(base.gameObject, false);
        }
        spine.gameObject.SetActive(false);
        this.m_HeroSpineOther = (HeroSpine) base.transform.Find("HeroSpine_other").GetComponent(typeof(HeroSpine));
        this.m_HeroSpineOther.Init(base.gameObject, true);
        arrow = (HeroArrow) base.transform.Find("HeroArrow_other").GetComponent(typeof(HeroArrow));
        for (int i = 0; i < this.m_HeroArrowOther.Length; i++)
        {
            this.m_HeroArrowOther[i] = GameObject.Instantiate<HeroArrow>(arrow, arrow.transform.position, Quaternion.identity);
            this.m_HeroArrowOther[i].transform.parent = arrow.transform.parent;
            // The Other side's clones get a negative x scale, which mirrors them to face the
            // player's side.
            this.m_HeroArrowOther[i].transform.localScale = new Vector3(-70f, 70f, 70f);
            this.m_HeroArrowOther[i].gameObject.SetActive(false);
            this.m_HeroArrowOther[i].Init(base.gameObject, true);
        }
        arrow.gameObject.SetActive(false);
        skill = (HeroArrowSkill) base.transform.Find("HeroArrowSkill_other").GetComponent(typeof(HeroArrowSkill));
        for (int i = 0; i < this.m_HeroArrowSkillOther.Length; i++)
        {
            this.m_HeroArrowSkillOther[i] = GameObject.Instantiate<HeroArrowSkill>(skill, skill.transform.position, Quaternion.identity);
            this.m_HeroArrowSkillOther[i].transform.parent = skill.transform.parent;
            this.m_HeroArrowSkillOther[i].transform.localScale = new Vector3(-80f, 80f, 80f);
            this.m_HeroArrowSkillOther[i].gameObject.SetActive(false);
            this.m_HeroArrowSkillOther[i].Init(base.gameObject, true);
        }
        skill.gameObject.SetActive(false);
        teamArrow = (HeroTeamArrow) base.transform.Find("HeroTeamArrow_other").GetComponent(typeof(HeroTeamArrow));
        for (int i = 0; i < this.m_HeroTeamArrow.Length; i++)
        {
            this.m_HeroTeamArrowOther[i] = GameObject.Instantiate<HeroTeamArrow>(teamArrow, teamArrow.transform.position, Quaternion.identity);
            this.m_HeroTeamArrowOther[i].transform.parent = teamArrow.transform.parent;
            this.m_HeroTeamArrowOther[i].transform.localScale = new Vector3(-70f, 70f, 70f);
            this.m_HeroTeamArrowOther[i].gameObject.SetActive(false);
            this.m_HeroTeamArrowOther[i].Init(base.gameObject, true);
        }
        teamArrow.gameObject.SetActive(false);
        spine = (HeroTeamSpine) base.transform.Find("HeroTeamSpine_other").GetComponent(typeof(HeroTeamSpine));
        for (int i = 0; i < this.m_HeroTeamSpine.Length; i++)
        {
            this.m_HeroTeamSpineOther[i] = GameObject.Instantiate<HeroTeamSpine>(spine, spine.transform.position, Quaternion.identity);
            this.m_HeroTeamSpineOther[i].transform.parent = spine.transform.parent;
            this.m_HeroTeamSpineOther[i].transform.localScale = new Vector3(-60f, 60f, 1f);
            this.m_HeroTeamSpineOther[i].gameObject.SetActive(false);
            this.m_HeroTeamSpineOther[i].Init(base.gameObject, true);
        }
        spine.gameObject.SetActive(false);
        this.m_UIHPGage = (UISprite) base.transform.Find("UI_Down").Find("hp").Find("gage").GetComponent(typeof(UISprite));
        this.m_UIHP = (UILabel) base.transform.Find("UI_Down").Find("hp").Find("count").GetComponent(typeof(UILabel));
        this.m_UIMPGage = (UISprite) base.transform.Find("UI_Down").Find("mp").Find("gage").GetComponent(typeof(UISprite));
        this.m_UIMP = (UILabel) base.transform.Find("UI_Down").Find("mp").Find("count").GetComponent(typeof(UILabel));
        this.m_UIButtonSkill = (MotionEffect) base.transform.Find("UI_Down").Find("button_skill").GetComponent(typeof(MotionEffect));
        this.m_UIButtonSkillSprite = (UISprite) base.transform.Find("UI_Down").Find("button_skill").GetComponent(typeof(UISprite));
        this.m_UIButtonSkillLevel = (UILabel) this.m_UIButtonSkillSprite.transform.Find("level").GetComponent(typeof(UILabel));
        this.m_UIHPGageOther = (UISprite) base.transform.Find("UI_Down").Find("hp_other").Find("gage").GetComponent(typeof(UISprite));
        this.m_UIHPOther = (UILabel) base.transform.Find("UI_Down").Find("hp_other").Find("count").GetComponent(typeof(UILabel));
        this.m_UIMPGageOther = (UISprite) base.transform.Find("UI_Down").Find("mp_other").Find("gage").GetComponent(typeof(UISprite));
        this.m_UIMPOther = (UILabel) base.transform.Find("UI_Down").Find("mp_other").Find("count").GetComponent(typeof(UILabel));
        this.m_UIButtonSkillOther = (MotionEffect) base.transform.Find("UI_Down").Find("button_skill_other").GetComponent(typeof(MotionEffect));
        this.m_UIButtonSkillSpriteOther = (UISprite) base.transform.Find("UI_Down").Find("button_skill_other").GetComponent(typeof(UISprite));
        this.m_UIButtonSkillLevelOther = (UILabel) this.m_UIButtonSkillSpriteOther.transform.Find("level").GetComponent(typeof(UILabel));
        this.m_Hero8EffectOther = base.transform.Find("Hero8EffectOther").gameObject;
        this.m_Hero8Effect = base.transform.Find("Hero8Effect").gameObject;
        this.m_POPPVPResult = (pop_pvp_game_over) base.transform.Find("pop_pvp_game_over").GetComponent(typeof(pop_pvp_game_over));
        // The result popup receives this page, so it can call back into it when the match ends.
        this.m_POPPVPResult.Init(this);
        this.m_UIStageAuto = (UILabel) base.transform.Find("UI_Up").Find("Auto").GetComponent(typeof(UILabel));
        this.m_UIStageGage = (UISprite) base.transform.Find("UI_Up").Find("stage").Find("gage").GetComponent(typeof(UISprite));
        this.m_UIStageTime = (UILabel) base.transform.Find("UI_Up").Find("time").GetComponent(typeof(UILabel));
        effect_damage damage = (effect_damage) base.transform.Find("effect_damage").GetComponent(typeof(effect_damage));
        for (int i = 0; i < this.m_EffectDamage.Length; i++)
        {
            this.m_EffectDamage[i] = GameObject.Instantiate<effect_damage>(damage, damage.transform.position, Quaternion.identity);
            this.m_EffectDamage[i].transform.parent = damage.transform.parent;
            this.m_EffectDamage[i].transform.localScale = new Vector3(80f, 80f, 1f);
            this.m_EffectDamage[i].gameObject.SetActive(false);
            this.m_EffectDamage[i].Init();
        }
        damage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs once per physics step and keeps a fixed order: gauges first, which may fire a skill,
    /// then the Other side's auto arrows, then the clock, which may end the match.
    /// </summary>
    private void FixedUpdate()
    {
        this.SetHeroInfo();
        this.MakeOtherArrow();
        this.SetStageInfo();
    }

    /// <summary>
    /// Redraws each gauge only when its value has changed since the last draw. For HP, the fill is
    /// the value divided by its maximum and is computed before the text is floored at 0; for
    /// example, 2500 of 10000 gives 0.25. For MP, the main gauge divides by that side's MP maximum,
    /// while the skill button fill divides by 100.
    /// </summary>
    private void SetHeroInfo()
    {
        if (this.m_ShowHeroHP != DEF_Balancing.HERO_HP)
        {
            this.m_ShowHeroHP = DEF_Balancing.HERO_HP;
            float tFill = this.m_ShowHeroHP;
            tFill /= this.m_MaxHP;
            this.m_UIHPGage.fillAmount = tFill;
            this.m_ShowHeroHP = (this.m_ShowHeroHP < 0L) ? 0L : this.m_ShowHeroHP;
            this.m_UIHP.text = this.m_ShowHeroHP.ToString();
        }
        if (this.m_ShowHeroMP != HERO_MP)
        {
            this.m_ShowHeroMP = HERO_MP;
            float tFill = this.m_ShowHeroMP;
            tFill /= DEF_Balancing_Weapon.MP_MAX(false);
            this.m_UIMPGage.fillAmount = tFill;
            this.m_UIMP.text = this.m_ShowHeroMP.ToString();
            tFill = this.m_ShowHeroMP;
            tFill /= 100f;
            this.m_UIButtonSkillSprite.fillAmount = tFill;
            // Reaching 100 MP fires the skill at once. If DoSkill refuses because a volley is
            // running, it is tried again the next time MP changes.
            if (tFill >= 1f)
            {
                this.OnClick_Skill();
            }
        }
        if (this.m_ShowHeroHPOther != DEF_Balancing.HERO_HP_OTHER)
        {
            this.m_ShowHeroHPOther = DEF_Balancing.HERO_HP_OTHER;
            float tFill = this.m_ShowHeroHPOther;
            tFill /= this.m_OtherMaxHP;
            this.m_UIHPGageOther.fillAmount = tFill;
            this.m_ShowHeroHPOther = (this.m_ShowHeroHPOther < 0L) ? 0L : this.m_ShowHeroHPOther;
            this.m_UIHPOther.text = this.m_ShowHeroHPOther.ToString();
        }
        if (this.m_ShowHeroMPOther != HERO_MP_OTHER)
        {
            this.m_ShowHeroMPOther = HERO_MP_OTHER;
            float tFill = this.m_ShowHeroMPOther;
            tFill /= this.m_OtherMaxMP;
            this.m_UIMPGageOther.fillAmount = tFill;
            this.m_UIMPOther.text = this.m_ShowHeroMPOther.ToString();
            tFill = this.m_ShowHeroMPOther;
            tFill /= 100f;
            this.m_UIButtonSkillSpriteOther.fillAmount = tFill;
            // The Other side's skill always fires on its own at 100 MP; there is no button press
            // for it.
            if (tFill >= 1f)
            {
                this.DoSkill(true);
            }
        }
    }

    /// <summary>
    /// Button handler for the player's skill; SetHeroInfo also calls it when MP reaches 100.
    /// </summary>
    public void OnClick_Skill()
    {
        this.DoSkill(false);
    }

    /// <summary>
    /// Spends 100 MP and starts a skill volley for the chosen side, but only when the match is
    /// still running, no volley of that side is running and at least 100 MP is available. The gate
    /// flag is cleared before the coroutine starts, so repeated calls during the volley return
    /// early.
    /// </summary>
    private void DoSkill(bool nOther)
    {
        if (nOther)
        {
            // This gate returns when either a result is showing or a volley is running;
            // otherwise MP decides.
            if (this.CheckGameOver() || !this.m_EndSkillOther)
            {
                return;
            }
        }
        else if (this.CheckGameOver() || !this.m_EndSkill)
        {
            return;
        }
        if (nOther)
        {
            if (HERO_MP_OTHER >= 100L)
            {
                this.m_EndSkillOther = false;
                HERO_MP_OTHER -= 100L;
                this.m_UIButtonSkillOther.StartMotion(MotionEffect.TYPE.ZERO_BIG_ZERO);
            }
            else
            {
                return;
            }
        }
        else if (HERO_MP >= 100L)
        {
            this.m_EndSkill = false;
            HERO_MP -= 100L;
            this.m_UIButtonSkill.StartMotion(MotionEffect.TYPE.ZERO_BIG_ZERO);
        }
        else
        {
            return;
        }
        base.StartCoroutine(this.MakeSkillArrow(nOther));
    }

    /// <summary>
    /// Coroutine that fires up to nCount skill arrows, one per free pool slot, waiting 0.2 seconds
    /// between arrows. It then waits another 0.2 seconds before reopening the side's gate. For
    /// example, a count of 3 fires at 0, 0.2 and 0.4 seconds and reopens the gate at 0.6 seconds. A
    /// count of 0 or 1 still fires one arrow, because the count is checked after the increment, and
    /// fewer free slots give fewer arrows.
    /// </summary>
    private IEnumerator MakeSkillArrow(bool nOther)
    {
        int nOffset = 0;
        int nCount = (int) DEF_Balancing_Weapon.getSkillLevel(nOther);
        if (nOther)
        {
            // The Other side ignores the weapon-based skill level and uses the fixed
            // m_OtherSkillLevel set in Open, which is 3.
            nCount = this.m_OtherSkillLevel;
            for (int i = 0; i < this.m_HeroArrowSkillOther.Length; i++)
            {
                if (this.m_HeroArrowSkillOther[i].Create(this.m_OtherArrowLevel))
                {
                    nOffset++;
                    if (nOffset >= nCount)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(0.2f);
                }
            }
            yield return new WaitForSeconds(0.2f);
            this.m_EndSkillOther = true;
        }
        else
        {
            for (int i = 0; i < this.m_HeroArrowSkill.Length; i++)
            {
                if (this.m_HeroArrowSkill[i].Create(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0]))
                {
                    nOffset++;
                    if (nOffset >= nCount)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(0.2f);
                }
            }
            yield return new WaitForSeconds(0.2f);
            this.m_EndSkill = true;
        }
        yield return null;
    }

    /// <summary>
    /// Auto-fires the Other side's arrows while the match runs and auto mode is on. The tick length
    /// falls with the ones digit of the speed stat: for speed 23, it is 0.05 - 0.0005 × 3 = 0.0485
    /// seconds. A speed ring value r scales elapsed time by (r + 1000) / 1000, so r = 200 makes
    /// ticks come 1.2 times as fast.
    /// </summary>
    private void MakeOtherArrow()
    {
        if (!this.CheckGameOver() && this.m_Touch.IsAuto())
        {
            long tTickStep;
            long tSpeed = DEF_Balancing_Weapon.STATE_SPD(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0], true);
            tSpeed = DEF_Balancing_Weapon.SetHeroState(RootGlobal.LABEL.STATE_SPD, tSpeed, true);
            float tTick = 0.05f - (0.0005f * (tSpeed % 10L));
            float deltaTime = Time.deltaTime;
            long ring = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.SPD, true);
            if (ring > 0L)
            {
                deltaTime *= ring + 1000f;
                deltaTime /= 1000f;
            }
            this.m_FrameOtherArrow += deltaTime;
            // Only one tick is taken per step, and the extra time is kept in the accumulator
            // rather than dropped, so long frames catch up over the next steps.
            if (this.m_FrameOtherArrow > tTick)
            {
                this.m_FrameOtherArrow -= tTick;
                this.m_20FrameOtherArrow++;
                // Fires on every tTickStep-th tick, from the tens of the speed stat. For speed 23,
                // 5 - 2 = 3, so every third tick. A speed of 50 or more would give zero or less,
                // and that is raised to 1 (every tick), which also keeps the modulo off zero.
                tTickStep = 5L - (tSpeed / 10L);
                tTickStep = (tTickStep <= 0L) ? 1L : tTickStep;
                if ((this.m_20FrameOtherArrow % tTickStep) == 0f)
                {
                    // Each ring value is a chance out of 1000, compared to a roll of 0 to 999; for
                    // example, a value of 150 succeeds about 15% of the time. The through roll is
                    // checked after the ice roll, so it replaces ice when both succeed, and ice
                    // also requires page_stage.REMOVE_COUNT below 10. A successful double-arrow
                    // roll adds an arrow with count 1 before the normal one with count 0.
                    HeroArrow.SORT tSort = HeroArrow.SORT.NORMAL;
                    ring = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.ICE_ARROW, true);
                    if ((ring > (UnityEngine.Random.Range(0, 10000) % 1000)) && (page_stage.REMOVE_COUNT < 10))
                    {
                        tSort = HeroArrow.SORT.ICE;
                    }
                    ring = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.THROUGH, true);
                    if (ring > (UnityEngine.Random.Range(0, 10000) % 1000))
                    {
                        tSort = HeroArrow.SORT.THROUGH;
                    }
                    ring = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.X2_ARROW, true);
                    if (ring > (UnityEngine.Random.Range(0, 10000) % 1000))
                    {
                        this.MakeArrowOther(1, tSort);
                    }
                    this.MakeArrowOther(0, tSort);
                }
            }
        }
    }

    /// <summary>
    /// Before StartStage, and while no result is showing, the clock is held at a full gauge and
    /// "03:00". While running, it shows the whole seconds left. When none are left, it shows "Time
    /// Over", opens the result popup as a time-over, sets both heroes to game over and clears
    /// m_Start, so this happens only once.
    /// </summary>
    private void SetStageInfo()
    {
        if (!this.m_Start)
        {
            if (!this.m_POPPVPResult.gameObject.activeSelf)
            {
                this.m_UIStageGage.fillAmount = 1f;
                this.m_UIStageTime.text = "03:00";
            }
        }
        else
        {
            // The remaining milliseconds are scaled to seconds and truncated; for example, 95400
            // ms left gives 95.
            this.m_ShowTime = (long) ((this.m_GameTime - DEF.gServerTime) * 0.001f);
            if (this.m_ShowTime > 0L)
            {
                this.m_UIStageTime.text = DEF.GetIngTimeFormat(this.m_ShowTime, false);
            }
            else
            {
                this.m_GameTime = -1L;
                this.m_UIStageTime.text = "Time Over";
                this.m_POPPVPResult.Open(false, true);
                this.m_HeroSpine.GameOver(true);
                this.m_HeroSpineOther.GameOver(true);
                this.m_Start = false;
            }
            if (this.m_ShowStage != this.m_ShowTime)
            {
                this.m_ShowStage = (int) this.m_ShowTime;
                // The gauge shows the elapsed share of 180 seconds, capped at 1. For example, 150
                // seconds left gives (180 - 150) / 180, or about 0.17, and a negative time left
                // gives more than 1, which is capped to 1.
                float tFill = 180 - this.m_ShowStage;
                tFill /= 180f;
                tFill = (tFill > 1f) ? 1f : tFill;
                this.m_UIStageGage.fillAmount = tFill;
            }
        }
    }
}
