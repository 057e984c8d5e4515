/*
 * Drives one hero unit on the fight field, for either side. Init wires it to the stage and to its
 * child objects, and Create resets per-spawn state, then places, sizes and starts the unit.
 * FixedUpdate runs each physics tick to walk the unit forward, hold it in per-hero wait states, or
 * fire attacks through the stage. Damage arrives through DamageByMonster, DamageByTeamArrow and
 * DamageByArrow, which subtract from m_HP, push the unit back, and call Remove plus the stage's
 * RemoveTeamHero once HP reaches zero or below. m_Create marks a live unit and gates both Create
 * and Remove, and FixedUpdate does nothing until SpineSetting has set m_LoadSpine.
 */
using UnityEngine;

 using System.Collections;

using System.Collections.Generic;

using Spine.Unity;

using Spine;

using System.Text;



/// <summary>
/// m_Other chooses the side: false units spawn on the left and walk toward +x, while true units
/// spawn on the right, are mirrored to face left and walk toward -x.
/// </summary>
public class HeroTeamSpine : MonoBehaviour, InterfaceFightUnit

{



    /// <summary>
    /// Extra distance added to the attack range in FixedUpdate's target check; Create sets it to
    /// one of -10, -5, 0, 5, 10 or 15, so units of one hero type do not all stop at the same
    /// distance.
    /// </summary>
    private int m_RandomPositon = 0;



    /// <summary>
    /// Set by SpineSetting after the star-dependent skeleton setup and cleared by Create on each
    /// spawn; FixedUpdate returns early while it is false.
    /// </summary>
    private bool m_LoadSpine = false;





    // 첫 공격 유무

    private bool m_FirstAttack = false;



    // 여러번 공격 하는 것을 방지

    private bool m_Attack = false;



    // ##############################################################



    // 히어로 번호

    private int m_Hero;



    // 체력

    private long m_HP = 0;



    // 여러번 만들어 지지 않게 방지하기 위해

    private bool m_Create;



    // 이 몬스터가 누구 팀이냐?

    private bool m_Other;



    // 히어로 직업

    private DEF_Balancing_Hero.JOB m_Job;

    

    /// <summary>
    /// Stage this unit reports to, taken in Init from the stage object's component and used for
    /// targeting, effects, energy and removal.
    /// </summary>
    private InterfaceFightStage m_PageStage;



    // ##############################################################################

    // 공격 당하는 범위

    private HeroTeamCrash m_Crash;



    /// <summary>
    /// Skeleton animation on this object, cached in Init and reached through Spine(); Remove clears
    /// its skeletonDataAsset.
    /// </summary>
    private SkeletonAnimation m_Spine;



    /// <summary>
    /// Scratch vector shared by Create, Remove, FixedUpdate, PushBack and the back-step code for
    /// positions and scales, so its contents are overwritten by whichever of them runs next.
    /// </summary>
    private Vector3 m_TempVec = new Vector3();



    private UILabel m_TempInfo;



    /// <summary>
    /// Template found under the stage object in Init; Remove clones it at the unit's position and
    /// destroys the clone after one second.
    /// </summary>
    private GameObject m_DieEffect;



    /// <summary>
    /// Ice child object; FixedUpdate hides it once the hero 8 freeze state has returned to zero.
    /// </summary>
    private GameObject m_EffectIce;



    /// <summary>
    /// Reused by RefreshTempInfo, which clears it before writing each label text.
    /// </summary>
    private StringBuilder m_TempStr = new StringBuilder();



    /// <summary>
    /// HP bar whose fillAmount DrawGage sets each tick; Create counter-scales it against the body
    /// scale.
    /// </summary>
    private UISprite m_UIGage;   



    // 히어로 8 의 이펙트시간동안은 공격하지 않는다

    private int m_MagicTimer = 0;



    // ############################################################################################

    private float m_AttackFrame = 0;

    

    /// <summary>
    /// Step count of hero 10's recoil, from 0 to 6; Hero11Wait advances it once per tick after 1.3
    /// s and fires the arrow only on step 1.
    /// </summary>
    private float m__Hero11WaitEffect = 0;



    // 11번 히어로 3타 공격한 경우 딜레이를 주기 위해

    private float m_Hero11WaitTimer = 0;



    // 13번 히어로 세번 공격이 나가기 위해

    private float m_Hero13WaitTimer = 0;

    // 13번 히어로 3타중에 몇타를 공격 시키나

    private float m_Hero13WaitEffect = 0;



    // 13번 히어로 3타 공격 이후에 뒤로 가기

    private float m_BackEffect = 0;



    /// <summary>
    /// HP at spawn, taken after any hero 5 bonus; DrawGage divides by it.
    /// </summary>
    private long m_MaxHP = 0;





    /// <summary>

    /// 8번 히어로가 나의 체력이 감소될때 그것을 처리하기위해서

    /// 0,1,2 해서 

    /// 0 이면 넘어옴.

    /// 1 8번 히어로에 의해서 얼었음.

    /// 2 얼었음 풀어짐.

    /// </summary>

    private int m_Hero8Effect = 0;



    // 어느 주기로 기절하게 할때 스턴되는 시간

    private float m_StopTime = 0;





    public HeroTeamSpine( )

    {



    }





    /// <summary>
    /// Returns false and changes nothing when the unit is already live; otherwise resets every
    /// timer and flag, places the unit, computes HP, scale and gauge, and starts the walk
    /// animation. Init must have run first, because this uses m_PageStage, m_Spine, m_Crash,
    /// m_UIGage and m_TempInfo.
    /// </summary>
    public bool Create( int nHero, int nRandomPositon )

    {

        if (!m_Create)

        {

            m_MagicTimer = 0;



            m_Hero11WaitTimer = 0;

            m__Hero11WaitEffect = 0;



            m_Hero13WaitTimer = 0;

            m_Hero13WaitEffect = 0;

            

            m_BackEffect = 0;





            m_Hero8Effect = 0;



            m_StopTime = 0;



            m_FirstAttack = false;

            m_Attack = false;



            m_Create = true;



            m_LoadSpine = false;

            // Range(0, 100) % 6 gives 0 to 5, and times 5 minus 10 gives -10 to 15 in steps of 5;
            // for example 37 % 6 = 1, so 1 * 5 - 10 = -5.
            m_RandomPositon = UnityEngine.Random.Range(0, 100) % 6 * 5 - 10;



            gameObject.SetActive(true);



            int nAdd = 0;

            // The infinite dungeon outside PVP raises the spawn y by 30, from -188 to -158.
            if (page_stage.gModeDungeonInfinite && !m_PageStage.IsPVP())

            {

                nAdd += 30;

            }



            if ( m_Other )

            {

                // Each nRandomPositon step moves the spawn 50 further out; for example 2 gives x =
                // 900 on the right side and x = -900 on the left side.
                m_TempVec.Set( 800 + nRandomPositon * 50, -188 + nAdd, 0 );

            }

            else

            {

                m_TempVec.Set( -800 - nRandomPositon * 50, -188 + nAdd, 0 );

            }



            transform.localPosition = m_TempVec;



            m_Hero = nHero;

            m_HP = DEF_Balancing_Hero.HP( m_Hero, 0, 0, 0, m_Other);
			
			            // A hero 5 at 3 stars or more has a 10 in 100 chance to start with 1.5
			            // times its HP, so 1000 becomes 1500; m_MaxHP is taken after this, so the
			            // bar still starts full.
			            if (m_Hero == 5 && DEF_Balancing_Hero.getHero(  5, m_Other ).STAR >= 3)

            {

                int nRand = UnityEngine.Random.Range(0, 100);

                if (nRand < 10)

                {

                    m_HP = (long)(m_HP * 1.5f);

                }

            }
			
            m_Job = DEF_Balancing_Hero.HeroJob(m_Hero);

            m_TempVec.Set(60.0f, 60.0f, 0.0f);

            // The resized vector is applied only to heroes 22 and 23; every other hero gets a
            // fixed scale of 60, negated on x for the right side.
            m_TempVec = DEF_Balancing_Hero.CharactorResize(m_Hero, m_TempVec, m_Other);

            if (m_Hero == 22 || m_Hero == 23    )        // 맵 움직이는 히어로

            {

                transform.localScale = m_TempVec;

            }

            else

            {

                if (m_Other)

                {

                    m_TempVec.Set(-60.0f, 60.0f, 0.0f);

                }

                else

                {

                    m_TempVec.Set(60.0f, 60.0f, 0.0f);

                }

                transform.localScale = m_TempVec;

            }



            // Divides by the body's x scale so the gauge keeps the same on-screen size: x = 60
            // gives about 0.01 and x = -60 gives about -0.01, which also cancels the mirroring on
            // right-side units.
            m_TempVec.Set(0.59999996f / m_TempVec.x, 0.59999996f / m_TempVec.x, 0.59999996f / m_TempVec.x);

            m_UIGage.transform.localScale = m_TempVec;

            m_UIGage.fillAmount = 1.0f;



            m_MaxHP = m_HP;



            RefreshTempInfo();



            // StartCoroutine runs SpineSetting up to its first yield, so m_LoadSpine is already
            // true when this call returns.
            StartCoroutine(SpineSetting());



            Spine().state.SetAnimation(0, "walk", true);

            // The completion handler switches finished attack clips to wait and finished head
            // clips back to walk.
            Spine().state.Complete += AnimationCompletedEventHandler;

            Spine().state.TimeScale = 1.0f;



            // Enables the HeroTeamCrash object that Init linked to this unit.
            m_Crash.gameObject.SetActive(true);
            return true;

        }

        return false;

    }

    



    /// <summary>
    /// Returns 0 in every case and acts only on a live unit: it marks the unit dead, hides it,
    /// clears the skeleton data and ends any hero 7 heart magic. With nEffect true it also spawns
    /// the death effect and applies the on-death triggers. The stage's RemoveTeamHero is a separate
    /// call, which each damage path makes right after this.
    /// </summary>
    public long Remove( bool nEffect )

    {

        if (m_Create)

        {

            m_Create = false;



            gameObject.SetActive(false);



            m_Spine.skeletonDataAsset = null;



            MagicOff();



            if (nEffect)

            {
				// Hero 18's death is reported through Hero19_Die, and DamageByTeamArrow later
				// reads the resulting count through Hero19_GetDieCount.
				if (m_Hero == 18)
                {
                    m_PageStage.Hero19_Die(m_Other);
                }



                // Both branches add 0.3 to world y, so the effect appears just above the unit's
                // pivot for every hero.
                m_TempVec = this.transform.position;

                if (m_Hero == 0)

                {

                    m_TempVec.y += 0.3f;

                }

                else

                {

                    m_TempVec.y += 0.3f;

                }



                GameObject nEffect2 = GameObject.Instantiate(m_DieEffect, m_TempVec, Quaternion.identity) as GameObject;



                nEffect2.transform.eulerAngles = m_DieEffect.transform.eulerAngles;

                nEffect2.gameObject.SetActive(true);

                GameObject.Destroy(nEffect2.gameObject, 1.0f);



                // A positive hero number from PercentKillOtherWhenDie makes the stage kill one
                // unit with it; zero or below does nothing.
                int nHero2 = DEF_Balancing.PercentKillOtherWhenDie( m_Hero, m_Other);

                if ( nHero2 > 0 ) 

                {

                    bool nOther2 = m_Other;

                    m_PageStage.AttackMonsterOneKill( nHero2, nOther2 );

                }

            }

        }



        return 0;

    }



    /// <summary>
    /// The monster number is offset by 100 before the reduction lookup, so monster 103 is passed as
    /// 3. The reduction also depends on whether heroes 8, 9, 17 and 20 play on this unit's side.
    /// </summary>
    public void DamageByMonster( long nDamage, int nMonster )

    {

        long nTempDamage = nDamage;

        bool nOther = m_Other;



        nTempDamage = DEF_Balancing.getHeroTeamDamageReduce(nTempDamage, nMonster - 100, m_Hero, m_PageStage.IsPlayHero(8, nOther), m_PageStage.IsPlayHero(9, nOther), m_PageStage.IsPlayHero(17, nOther), m_PageStage.IsPlayHero(20, nOther), nOther);



        if (nTempDamage > 0)

        {

            m_PageStage.StartDamageEffect(0, transform.localPosition);

        }

        m_HP -= nTempDamage;



        RefreshTempInfo();



        // A hero 5 at 1 star or more has a 5 in 1000 chance per hit to regain 1% of its remaining
        // HP, so 800 becomes 808. This runs before the death check, but it cannot lift HP from
        // zero or below to above zero.
        if (m_Hero == 5 && DEF_Balancing_Hero.getHero(5, m_Other).STAR >= 1)

        {

            int nHerec = UnityEngine.Random.Range(0, 1000);

            if (nHerec < 5)

            {

                m_HP += (long)(m_HP * 0.01f);

            }

        }
		

        if (m_HP <= 0)

        {

            Remove(true);

            m_PageStage.RemoveTeamHero(m_Hero, m_Other);

        }



    }



    /// <summary>
    /// Hero number passed to Create.
    /// </summary>
    public int HERO

    {

        get

        {

            return m_Hero;

        }

    }





    /// <summary>
    /// True from Create until Remove.
    /// </summary>
    public bool IsLive

    {

        get

        {

            return m_Create;

        }

    }



    // 매직 ================================================================



    public bool Hero14_Skill()

    {

        // Starts only when neither attack nor attack_skill is playing, and returns false
        // otherwise; while attack_skill plays, Hero14Wait holds a hero 13 in place.
        if ( Spine().AnimationName != "attack" && Spine().AnimationName != "attack_skill")

        {

            Spine().state.SetAnimation(0, "attack_skill", false);

            Spine().state.TimeScale = 1.0f;



            // Passes true, where every normal attack in FixedUpdate and the wait methods passes
            // false.
            m_PageStage.MakeTeamArrow(this, true);



            return true;

        }



        return false;

    }



    ////#########################



    public bool Other()

    {

        return m_Other;

    }



    public bool FindHeroJobInField(DEF_Balancing_Hero.JOB nJob)

    {

        return m_PageStage.FindJobInMyTeamAtField(nJob, m_Other);

    }



    public bool IsJob(DEF_Balancing_Hero.JOB nJob)

    {

        if ( m_Job == nJob )

            return true;



        return false;

    }



    /// <summary>
    /// Recomputes the job from the hero number rather than reading m_Job, which Create fills by the
    /// same call.
    /// </summary>
    public DEF_Balancing_Hero.JOB UnitJob()

    {

        return DEF_Balancing_Hero.HeroJob(m_Hero);

    }

    /// <summary>
    /// Adds nPush to local x; callers pass positive values for right-side units and negative values
    /// for left-side units, so the unit moves back toward its own side. A hero 21 at 2 stars or
    /// more ignores every push.
    /// </summary>
    public void PushBack( float nPush )

    {

        if (m_Hero == 21 && DEF_Balancing_Hero.getHero(21, m_Other).STAR >= 2)

        {

            return;

        }



        m_TempVec = this.transform.localPosition;

        m_TempVec.x += nPush;

        this.transform.localPosition = m_TempVec;        

    }



    /// <summary>
    /// Must run before Create. It needs children named HeroTeamCrash, effect_ice, tempinfo and gage
    /// on this unit, and DieEffect on the stage object.
    /// </summary>
    public void Init( GameObject nPageStage, bool nOther )

    {

        m_Other = nOther;



        m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();



        m_Spine = transform.GetComponent<SkeletonAnimation>();

        m_Crash = transform.Find("HeroTeamCrash").GetComponent<HeroTeamCrash>();

        m_Crash.Init( this );



        m_DieEffect = nPageStage.transform.Find("DieEffect").gameObject;

        m_EffectIce = transform.Find("effect_ice").gameObject;

        m_TempInfo = transform.Find("tempinfo").GetComponent<UILabel>();

        m_UIGage = transform.Find("gage").GetComponent<UISprite>();
    }



    /// <summary>
    /// Works through a fixed order each physics tick. First it returns early for a dead, paused,
    /// game-over or unloaded unit. Next it advances the back-step and the gauge. Then the hero 7,
    /// 10, 12 and 13 wait states and the stun and freeze effects may each use up the tick. Finally
    /// the unit either walks toward the enemy or handles attacking.
    /// </summary>
    public void FixedUpdate()

    {

        if (!m_Create)

        {

            return;

        }



        if (page_stage.PAUSE)

        {

            return;

        }



        if ( m_PageStage.CheckGameOver() )

        {

            return;

        }



        if (!m_LoadSpine)

        {

            return;

        }



        // These run before the wait checks, so the back-step and gauge keep updating while a wait
        // state returns early.
        DrawBackEffect();



        DrawGage();



        if (Hero8Wait())

        {

            return;

        }



        if (Hero11Wait())

        {

            return;

        }



        if (Hero13Wait())

        {

            return;

        }



        if (Hero14Wait())

        {

            return;

        }



        // The remaining stun time goes through Effect_Stop and the result is stored back; while it
        // stays positive the unit stands still.
        if ((m_StopTime = DEF_Balancing.Effect_Stop( m_StopTime, Spine())) > 0)

        {

            return;

        }



        // Same pattern for the freeze state: any positive result skips the tick, and once it comes
        // back as 0 the ice object is hidden.
        if ((m_Hero8Effect = DEF_Balancing.Effect_Hero8(m_Hero8Effect, Spine(), m_EffectIce.gameObject, m_Crash.gameObject, m_Crash.gameObject, false)) > 0)

        {

            return;

        }

        else if ( m_EffectIce.gameObject.activeSelf )

        {

            m_EffectIce.gameObject.SetActive(false);

        }



        // The range passed is the hero's attack range plus m_RandomPositon, so a range of 200 with
        // offset -5 is checked as 195.
        m_TempVec = this.transform.localPosition;



        // 적을 취할수 있는 범위가 아니고( 공격전이 아니고( 안에들어 갔지만 처음만 계산 탄다) )

        if (!m_PageStage.CanIAttackTarget(m_Hero, m_TempVec, DEF_Balancing_Hero.ATTACK_RANGE(m_Hero, m_Other) + m_RandomPositon, m_Other) && !m_Attack)

        {

            // 이럴 경우는 대기 상태에서 이동으로 넘어갈 때가 있다

            if (Spine().AnimationName == "wait")

            {

                {

                    Spine().state.SetAnimation(0, "walk", true);

                    Spine().state.TimeScale = 1.0f;

                }

            }



            // Non-looping attackers stand still until a one-shot attack clip finishes, even after
            // the target leaves range; looping attackers switch straight back to walking.
            if ( Spine().AnimationName != "attack" || DEF_Balancing_Hero.IsLoopAttackHero(m_Hero) )

            {

                // 공격 상태에서 공격 사거리 범위가 아닌 경우는 걸어다녀야 하므로 걷기 상태로 변경한다.

                if (Spine().AnimationName == "attack")

                {

                    Spine().state.SetAnimation(0, "walk", true);

                    Spine().state.TimeScale = 1.0f;

                }



                // 상대편 진영이면 반대 방향으로 이동하게 한다

                if (m_Other)

                {

                    // Hero 22 playing on this side feeds into MOVE_SPEED; right-side units
                    // subtract the speed, so a speed of 2 moves x from 800 to 798 in one tick.
                    m_TempVec.x -= DEF_Balancing_Hero.MOVE_SPEED(m_Hero, m_Other, m_PageStage.IsPlayHero(22, m_Other));

                }

                else

                {

                    m_TempVec.x += DEF_Balancing_Hero.MOVE_SPEED(m_Hero, m_Other, m_PageStage.IsPlayHero(22, m_Other));

                }

            }



            this.transform.localPosition = m_TempVec;



            // Reload time keeps growing while walking, so after its first attack a unit that walks
            // back into range can fire at once.
            m_AttackFrame+= Time.deltaTime;

        }

        else

        {

            // ###################################################

            // 첫 공격은 리로드 부분을 공격 걸리고 시작하는게 아니고 바로 공격을 시작 하여야 한다

            // 또한 다음타는 사거리에 인식이 되고 리로드 타임이 지나야 공격되게 하여야 한다

            if ( !m_FirstAttack )

            {

                //#####################################################

                // 23번 히어로 버그떄문에 짜여진 로직인데

                // 23번 히어로가 등장 바로 공격하는 순간 공격을 적에게 하게 되고 

                // 그것이 적에게 맞는 순간 적이 등장시 사용한 번개에 맞아서 에니매이션이

                // 빠르게 남아서 남아 있는 지점을 바라보게 되었다.

                // 보석에서는 문제 발생,,, 그래서 12번 히어로가 직접 번개 공격하"는 로직을 제거함.

                if (m_Hero == 23)

                {

                    // Hero 23 never attacks normally. On first contact it damages the area around
                    // the front enemy, with a gap of 400 at 5 stars and 200 otherwise. With no
                    // front enemy it calls DamageTarget with 451, negated for the right side.
                    // Either way it then removes itself.
                    GameObject nFront = m_PageStage.GetFrontTarget(m_Other, transform.localPosition.x);



                    if (nFront != null)

                    {

                        InterfaceFightUnit InterfaceFightUnit = nFront.GetComponent<InterfaceFightUnit>();



                        if (m_Hero == 23)

                        {
                            if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR >= 5)
                            {
                                InterfaceFightUnit.DamageNearByTarget(m_Hero, 400);
                            }
                            else
                            {
                                InterfaceFightUnit.DamageNearByTarget(m_Hero, 200); 
                            }
                            Remove(true);
                            m_PageStage.RemoveTeamHero(m_Hero, m_Other);
                            return;
                        }
                    }

                    else

                    {

                        if (m_Hero == 23)

                        {
                            if (m_Other)
                            {
                               m_PageStage.DamageTarget( m_Other, -451, m_Hero );
                            }
                            else
                            {
                                m_PageStage.DamageTarget( m_Other, 451, m_Hero );
                            }

                            Remove(true);
                            m_PageStage.RemoveTeamHero(m_Hero, m_Other);

                            return;
                        }

                    }
                }



                //#####################################################

                m_AttackFrame = DEF_Balancing_Hero.ATTACK_SPEED( m_Hero, m_Other );

                // Setting m_AttackFrame to the full reload just above makes the first attack fire
                // on this same tick, instead of after one reload.
                m_FirstAttack = true;



            }



            else

            {

                //#####################################################

                // 리로드타임을 기다리면서 공격하고 사거리가 멀어지면 다시 공격 준비로 이행

            }



            // #####################################################

            // 히어로 10번은 3타 모두 치고 5턴의 대기시간이 필요함

            if ( DEF_Balancing_Hero.IsLoopAttackHero(m_Hero) )

            {

                // Looping attackers play attack on loop while in range and never reach the reload
                // logic below.
                m_Attack = false;

                if ( Spine().AnimationName != "attack" )

                {

                    Spine().state.SetAnimation(0, "attack", true);

                    Spine().state.TimeScale = 1.0f;

                }

            }

            else

            {

                m_AttackFrame+=Time.deltaTime;



                // Hero 10 skips the reload check and is paced by Hero11Wait instead. Other heroes
                // fire once m_AttackFrame reaches ATTACK_SPEED; for example with 1.5 s and ticks
                // of 0.02 s that takes 75 ticks.
                if (m_AttackFrame >= DEF_Balancing_Hero.ATTACK_SPEED(m_Hero, m_Other) || m_Hero == 10 )

                {

                    Spine().state.SetAnimation(0, "attack", false);



                    // 히어로 7번 공격속도

                    if (m_Hero == 6)

                    {

                        // Hero 6 plays its attack at half speed; its arrow is still fired further
                        // down.
                        Spine().state.TimeScale = 0.5f;

                    }

                    else if (m_Hero == 7)

                    {

                        // Hero 7 casts the heart magic instead of shooting, then returns.
                        // m_MagicTimer = 1 starts Hero8Wait, which holds the unit for 120 ticks
                        // and then calls MagicOff.
                        m_AttackFrame = 0;

                        m_Attack = false;

                        Spine().state.SetAnimation(0, "attack", false);



                        // 히어로 8번 마법 (8번은 공격하고 2초동안 서있는다)

                        // 내팀에 마법을 건다

                        m_PageStage.MagicHero8_Heart( m_Other );

                        m_MagicTimer = 1;



                        return;

                    }

                    else if (m_Hero == 19)

                    {

                        // Hero 19 casts the all-attack magic instead of shooting and returns, with
                        // no extra hold.
                        m_AttackFrame = 0;

                        m_Attack = false;

                        Spine().state.SetAnimation(0, "attack", false);

                        m_PageStage.MagicHero20_AllAttack( m_Other );

                        return;

                    }

                    else

                    {

                        Spine().state.TimeScale = 1.0f;

                    }



                    // 히어로 11번은 공격 연속으로 3회 하기 때문에 대기를 풀어준다

                    if (m_Hero == 10)

                    {

                        // Starts hero 10's hold at 1, so Hero11Wait's 1.3 threshold is reached 0.3
                        // s later; its arrow is fired there, on step 1.
                        m_Hero11WaitTimer = 1;

                        m__Hero11WaitEffect = 0;

                    }

                    else if (m_Hero == 12 )

                    {

                        // Hero 12 fires one arrow now and queues more for Hero13Wait. The queue is
                        // 2 at 0 stars, 3 at 1 star or more, 5 at exactly 4 stars and 9 at exactly
                        // 5 stars, so a 5-star unit shoots 10 arrows in all.
                        m_Hero13WaitTimer = 1;

                        if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 0)

                        {

                            m_Hero13WaitEffect = 2;

                        }

                        else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR >= 1)

                        {

                            m_Hero13WaitEffect = 3;

                            if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 4)

                            {

                                m_Hero13WaitEffect = 5;

                            }

                            else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 5)

                            {

                                m_Hero13WaitEffect = 9;

                            }

                        }



                        m_PageStage.MakeTeamArrow(this, false);



                    }

                    else

                    {

                        if ( m_Hero == 13 )

                        {

                            // Hero 13 schedules a back-step: DrawBackEffect moves it 60 away from
                            // the enemy once m_BackEffect, starting at 1, reaches 2, about one
                            // second later.
                            m_BackEffect = 1;

                        }

                        m_PageStage.MakeTeamArrow(this, false);

                    }



                    m_Attack = false;

                    m_AttackFrame = 0;

                    // Non-warriors start their next reload 0, 0.05, 0.1, 0.15 or 0.2 s ahead, so
                    // ranged units drift out of step; a roll where Range(0, 100) % 5 = 3 adds
                    // 0.15.
                    if ( !DEF_Balancing_Hero.IsWARRIOR(m_Hero) )

                    {

                        int nRandom = UnityEngine.Random.Range(0, 100) % 5;

                        m_AttackFrame += 0.05f * (float)nRandom;

                    }



                }

                else if (Spine().AnimationName == "walk")

                {

                    // In range but still reloading, a walking unit switches to the wait clip.
                    Spine().state.SetAnimation(0, "wait", true);

                    Spine().state.TimeScale = 1.0f;

                }

            }

        }



    }





    /// <summary>
    /// Only a hero 7 with a running magic timer tells the stage to end the heart magic. It is
    /// called from Hero8Wait at tick 120 and from Remove, so a unit killed mid-cast still ends the
    /// magic.
    /// </summary>
    void MagicOff()

    {

        if (m_MagicTimer > 0 && m_Hero == 7 )

        {

            m_PageStage.MagicHero8Off( m_Other );

            m_MagicTimer = 0;

        }

    }



    /// <summary>
    /// While m_MagicTimer is positive it grows by one per tick and the tick is used up. At 120 a
    /// hero 7 goes back to wait, and MagicOff resets the timer to 0, which ends the hold.
    /// </summary>
    bool Hero8Wait()

    {

        if (m_MagicTimer > 0)

        {

            m_MagicTimer++;



            if (m_MagicTimer == 120 && m_Hero == 7)

            {

                Spine().state.SetAnimation(0, "wait", true);



                MagicOff();

            }



            return true;

        }

        return false;

    }



    /// <summary>
    /// Holds hero 10 after its attack. Once the timer, starting at 1, passes 1.3, the unit fires
    /// its arrow on step 1 and moves back on each of six ticks: 40 per step at 1 star or more, 80
    /// otherwise, so 240 or 480 in total. It is released once the timer exceeds ATTACK_SPEED(10).
    /// </summary>
    bool Hero11Wait()

    {

        if (m_Hero11WaitTimer > 0)

        {

            m_Hero11WaitTimer += Time.deltaTime;



            if (m__Hero11WaitEffect < 6 && m_Hero11WaitTimer > 1.3f )

            {

                m__Hero11WaitEffect+=1;



                if (m__Hero11WaitEffect == 1)

                {

                    m_PageStage.MakeTeamArrow(this, false);

                }



                m_TempVec = this.transform.localPosition;



                if (DEF_Balancing_Hero.getHero(10,m_Other).STAR >= 1)

                {

                    // Moving back means -x for the left side and +x for the right side.
                    m_TempVec.x -= m_Other ? -40 : 40;

                }

                else

                {

                    m_TempVec.x -= m_Other ? -80 : 80;

                }



                this.transform.localPosition = m_TempVec;

            }



            if (m_Hero11WaitTimer > DEF_Balancing_Hero.ATTACK_SPEED(10, m_Other))

            {

                m_Hero11WaitTimer = 0;

                m__Hero11WaitEffect = 0;

            }



            return true;

        }

        return false;

    }



    /// <summary>
    /// Each time the timer climbs from 1 past 1.3, this plays one attack clip, fires one arrow and
    /// counts m_Hero13WaitEffect down. The timer goes back to 1 between shots and to 0 after the
    /// last one, which ends the hold.
    /// </summary>
    bool Hero13Wait()

    {

        if (m_Hero13WaitTimer > 0)

        {

            m_Hero13WaitTimer += Time.deltaTime;



            if ( m_Hero13WaitTimer > 1.3f )

            {

                Spine().state.SetAnimation(0, "attack", false);



                m_PageStage.MakeTeamArrow(this, false);



                {

                    m_Hero13WaitEffect--;

                    if ( m_Hero13WaitEffect == 0 )

                    {

                        m_Hero13WaitTimer = 0;

                    }

                    else

                    {

                        m_Hero13WaitTimer = 1;

                    }

                }

            }



            return true;

        }



        return false;

    }



    /// <summary>
    /// Keeps hero 13 still while its attack_skill clip plays and lets reload time build up; the
    /// completion handler then switches it to wait.
    /// </summary>
    bool Hero14Wait()

    {

        if (m_Hero == 13 && Spine().AnimationName == "attack_skill")

        {

            m_AttackFrame += Time.deltaTime;



            

            return true;

        }

        return false;

    }



    /// <summary>
    /// Both branches use 2, so the back-step fires once m_BackEffect has grown from 1 to at least
    /// 2; it moves the unit 60 toward its own side and stops the timer.
    /// </summary>
    void DrawBackEffect()

    {

        float nFloat = 2.0f;

        if ( m_Hero == 13 )

        {

            nFloat = 2.0f;

        }



        if (m_BackEffect > 0)

        {

            m_BackEffect += Time.deltaTime;



            if (m_BackEffect >= nFloat)

            {

                m_TempVec = this.transform.localPosition;

                m_TempVec.x -= m_Other ? -60 : 60;

                this.transform.localPosition = m_TempVec;



                m_BackEffect = 0;

            }

        }

    }



    /// <summary>
    /// The fill is the HP fraction, so 250 of 1000 gives 0.25; m_MaxHP is set in Create before this
    /// can run.
    /// </summary>
    void DrawGage()

    {

        long nHPTemp = m_HP;

        float nReal = (float)nHPTemp;

        nReal /= m_MaxHP;

        m_UIGage.fillAmount = nReal;

    }



    /// <summary>
    /// Clears the shared builder and writes the raw HP, giving text such as "HP : 750".
    /// </summary>
    void RefreshTempInfo()

    {

        m_TempStr.Remove(0, m_TempStr.Length);

        m_TempStr.Append( "HP : " + m_HP);

        m_TempInfo.text = m_TempStr.ToString();

    }



    SkeletonAnimation Spine()

    {

        return m_Spine;

    }



    /// <summary>
    /// When an attack clip finishes, the unit goes back to a looping wait, except heroes 5 and 7,
    /// which keep their attack clip. A finished head clip resumes walking. Names are matched by
    /// prefix, so attack_skill is caught by the first branch.
    /// </summary>
    void AnimationCompletedEventHandler(TrackEntry nEntry)

    {

        if ( nEntry.Animation.Name.StartsWith("attack") )

        {



            if (m_Hero == 5 || m_Hero == 7)

            {



            }

            else

            {

                Spine().state.SetAnimation(0, "wait", true);

                Spine().state.TimeScale = 1.0f;

            }

        }

        else if (nEntry.Animation.Name.StartsWith("head") )

        {

            Spine().state.SetAnimation(0, "walk", true);

            Spine().state.TimeScale = 1.0f;

        }

        else if (nEntry.Animation.Name.StartsWith("attack_skill"))

        {

            Spine().state.SetAnimation(0, "wait", true);

            Spine().state.TimeScale = 1.0f;

        }

    }



    /// <summary>
    /// Applies the star-dependent skeleton setup and marks the unit loaded before its single yield,
    /// so both happen inside Create's StartCoroutine call.
    /// </summary>
    IEnumerator SpineSetting()

    {

        DEF_Balancing_Hero.SetHeroByStar( m_Spine, m_Hero, DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR);



        // 다했다고 알림

        m_LoadSpine = true;



        yield return null;



    }



    #region InterfaceFightUnit

    // 팀히어로가 팀 히어로 화살을 맞았을 경우 처리

    public bool DamageByTeamArrow( int nAttackHero, float nMulti, bool nReflact)

    {

        // nOther is the attacker's side, the opposite of this unit's, and drives the attack
        // bonuses, energy and kill reward. nOther2 is this unit's side and drives the defensive
        // reductions. Returns true only when the hit kills the unit.
        bool nOther = !m_Other;



        bool nOther2 = m_Other;



        long nDamage = DEF_Balancing.getHeroTeamDamage(nAttackHero, nMulti, nReflact, m_PageStage.IsPlayHero(5, nOther), m_PageStage.IsPlayHero(17, nOther), m_PageStage.IsPlayHero(18, nOther), m_PageStage.IsPlayHero(20, nOther), m_PageStage.IsPlayHero(22, nOther), m_PageStage.Hero19_GetDieCount(nOther), nOther);



        nOther2 = m_Other;

        nDamage = DEF_Balancing.getHeroTeamDamageReduce(nDamage, nAttackHero, m_Hero, m_PageStage.IsPlayHero(8, nOther2), m_PageStage.IsPlayHero(9, nOther2), m_PageStage.IsPlayHero(17, nOther2), m_PageStage.IsPlayHero(20, nOther2), nOther2);



        // EffectKillNow may replace HP before the regular damage is subtracted, so an instant-kill
        // effect and normal damage land on the same hit.
        m_HP = DEF_Balancing.EffectKillNow(nAttackHero, m_Hero, m_HP, nOther);



        m_HP -= nDamage;



        int nEnergy = DEF_Balancing.EffectGetEnergy_AfterAttack(nAttackHero, nOther);

        if (nEnergy > 0)

        {

            m_PageStage.GetEnergy(nEnergy, nOther);

        }



        if ( DEF_Balancing.gTeamCritical )

        {

            m_PageStage.StartDamageEffect(0, transform.localPosition, false, 0, 0, true, false, false);

        }

        else

        {

            m_PageStage.StartDamageEffect(0, transform.localPosition);

        }



        // On a kill the attacker's side gets field energy, and the method returns before any push
        // or stun is applied.
        if (m_HP <= 0)

        {

            Remove(true);



            m_PageStage.GetEnergyFromField(true, nOther);



            m_PageStage.RemoveTeamHero(m_Hero, m_Other);



            return true;

        }



        // Push comes from the attacking hero and is reduced when hero 17 plays on this side;
        // right-side units are pushed toward +x and left-side units toward -x.
        long nPush = DEF_Balancing_Hero.PUSH( nAttackHero, nOther);



        nPush = DEF_Balancing.gerHeroTeamReducePush(nPush, m_Hero, m_PageStage.IsPlayHero(17, nOther2));



        if (m_Other)

        {

            PushBack(nPush);

        }

        else

        {

            PushBack(-nPush);

        }



        // A positive result stuns this unit, with that value stored as m_StopTime by
        // Effect_Stop_Start.
        int nStop = DEF_Balancing.EffectStop_AfterAttack(nAttackHero, m_Hero, nOther);

        if (nStop > 0)

        {

            Effect_Stop_Start(nStop);

        }



        return false;



    }





    // 팀히어로가 스킬이나 화살팀을 맞았을 경우 처리

    public bool DamageByArrow(bool nHead, bool nSkill, HeroArrow.SORT nArrowSort )

    {

        // 만들어진게 없으면 삭제되지 않았다고 알림

        if ( !m_Create )

        {

            return false;

        }



        // 우리편 화살이면 전체

        bool nOther = !m_Other;

        bool nOther2 = m_Other;



        // 히어로 5번의 대기시간을 줄여 주기 위해서

        // The shooter's side gains the MP, on the meter its mode reads.
        if (m_PageStage.IsPVP() && nOther)
            page_pvp.HERO_MP_OTHER = DEF_Balancing.HeroMPPlus(nSkill, page_pvp.HERO_MP_OTHER, nOther);
        else if (m_PageStage.IsPVP())
            page_pvp.HERO_MP = DEF_Balancing.HeroMPPlus(nSkill, page_pvp.HERO_MP, nOther);
        else
        page_stage.HERO_MP = DEF_Balancing.HeroMPPlus(nSkill, page_stage.HERO_MP, nOther);



        // ######################################################################

        long nPush = 0;



        // 튕겨지는 내용

        nPush = DEF_Balancing.getHeroArrowPush(nOther);



        // 오른쪽 왼쪽에 따라 수치 변경

        long nDamage = DEF_Balancing.getHeroArrowDamage(nSkill, m_PageStage.IsPlayHero(0, nOther), m_PageStage.IsPlayHero(3, nOther), m_PageStage.IsPlayHero(8, nOther), nOther);



        // PVP cuts arrow damage to a tenth; for example 1234 becomes 123 after the float multiply
        // and truncation.
        if (m_PageStage.IsPVP())

        {

            nDamage = (long)((float)nDamage * 0.1f);

        }



        m_HP -= nDamage;



        RefreshTempInfo();



        // The reduced push applies only to normal arrows, at half strength; skill hits always push
        // by a fixed 10.
        nPush = DEF_Balancing.gerHeroTeamReducePush(nPush, m_Hero, m_PageStage.IsPlayHero(17, nOther2));





        

        if (nSkill)

        {

            if (m_Other)

            {

                PushBack( 10 );

            }

            else

            {

                PushBack( -10 );

            }

        }

        else

        {

            if (m_Other)

            {

                PushBack(nPush * 0.5f);

            }

            else

            {

                PushBack(nPush * -0.5f);

            }

        }



        if (m_HP <= 0)

        {

            // On a kill, ring MP recovery and field energy go to the shooter's side, and outside
            // PVP souls are collected too; a hit that does not kill still grants field energy.
            DEF_Balancing.RingRecoveryMP(nOther);



            Remove(true);



            m_PageStage.GetEnergyFromField(true, nOther);



            m_PageStage.RemoveTeamHero(m_Hero, m_Other);


            if ( !m_PageStage.IsPVP() )
            {
                DEF_Balancing.getSoulFromField();
            }

            return true;

        }

        else

        {

            m_PageStage.GetEnergyFromField(true, nOther);

        }



        return false;

    }



    /// <summary>
    /// Scales HP by the factor, so 0.5 turns 1000 into 500; it does not check for death or refresh
    /// the label.
    /// </summary>
    public void HP_DOWN( float nPercent )

    {

        m_HP = (long)((float)m_HP * nPercent );

    }



    /// <summary>
    /// Stores the freeze state that the opposite side's hero 8 magic returns for this object;
    /// FixedUpdate then passes it through Effect_Hero8 each tick.
    /// </summary>
    public void DamagedByMagicHero8()

    {

        bool nOther = !m_Other;



        m_Hero8Effect = DEF_Balancing.EffectMagicHero8(gameObject, null, nOther);

    }



    public void Spine_IceOn()

    {

    }



    /// <summary>
    /// Sets the stun time and freezes the animation; FixedUpdate stands still while Effect_Stop
    /// keeps returning a positive value.
    /// </summary>
    public void Effect_Stop_Start(int nSecond)

    {

        m_StopTime = nSecond;

        Spine().state.TimeScale = 0;

    }



    /// <summary>
    /// Hands the stage an area hit centred on this unit's x; hero 23 calls it on the front enemy
    /// with a gap of 200 or 400.
    /// </summary>
    public void DamageNearByTarget(int nAttackHero, int nGab )

    {

        m_PageStage.DamageNearByTarget(nAttackHero, nGab, transform.localPosition.x, m_Other );

    }


    #endregion









}
