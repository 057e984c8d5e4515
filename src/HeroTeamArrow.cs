/*
 * Pooled projectile fired by a team hero. Init binds the stage, rigidbody and sprite renderer,
 * Create claims a free instance and places it near the shooter with a per-hero offset and delay,
 * and Remove frees it and reports the firing hero. FixedUpdate counts physics ticks from Create:
 * before m_ShowTime it only drifts, on the tick equal to m_ShowTime it gets its sprite and scale,
 * and afterwards it flies with a per-hero velocity, asking the stage each tick for a hit and
 * despawning past attack range. m_Other mirrors direction and sprite.
 */
using UnityEngine;

public class HeroTeamArrow : MonoBehaviour 
{
    public enum SORT
    {
        NORMAL,
        ICE,
        THROUGH
    }

    /// <summary>
    /// Ticks to wait after Create before the sprite appears and flight starts; CheckCrash reports
    /// false until m_Timer reaches it.
    /// </summary>
    private int m_ShowTime;
    /// <summary>
    /// Launch position; the range check measures travel from here.
    /// </summary>
    private Vector3 m_FirstPos;
    private HeroTeamSpine m_HeroSpine;
    /// <summary>
    /// Hero id cached at Create and returned by Remove.
    /// </summary>
    private int m_Hero;
    /// <summary>
    /// Pool flag: true from Create until Remove; Create refuses the instance while it is set.
    /// </summary>
    private bool m_Create = false;
    private bool m_Skill = false;

    private bool m_Other = false;
    private InterfaceFightStage m_PageStage;
    private Rigidbody2D m_Rigidbody;
    private SpriteRenderer m_UIArrow;
    private HeroArrowEffect m_EffectArrow;

    public RootSprite m_RootSprite;

    /// <summary>
    /// Physics ticks since Create, incremented at the start of each FixedUpdate.
    /// </summary>
    private int m_Timer = 0;

    Vector3 m_TempVec = new Vector3();

    public bool Create(HeroTeamSpine nHero, bool nSkill)
    {
        // Hero id 5 is reported as handled (true) without claiming or showing this arrow.
        if(nHero.HERO == 5)
            return true;

        if (!m_Create)
        {
            m_HeroSpine = nHero;
            m_Timer = 0;
            m_Create = true;
            m_Skill = nSkill;
            m_Hero = nHero.HERO;
            // Reset to 0 here, so heroes whose branch sets no delay (HEALER and the final else)
            // keep 0.
            m_ShowTime = 0;

            // nGap is the extra x shift toward the enemy and applies only to the opposing side;
            // the own side gets +100 below instead.
            float nGap = 0;
            
            m_TempVec = nHero.transform.localPosition;
            // Each case lifts the spawn point by a hero-specific y offset and sets the delay; for
            // example ARCHER spawns 200 above the hero and waits 20 ticks.
            if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.SWORDSMAN)
            {
                nGap = 0;

                // For the own side this -100 cancels the +100 added below, so the arrow starts at
                // the hero's x; the opponent's arrow ends up 100 to the right of its hero.
                if (!m_Other)
                    m_TempVec.x -= 100;
                else
                    m_TempVec.x += 100;

                m_TempVec.y += 94;
                m_ShowTime = 20;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.HAMMER)
            {
                nGap = 80;

                m_TempVec.y += 120;
                m_ShowTime = 20;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.LANCE)
            {
                nGap = 56;

                m_TempVec.y += 110;
                m_ShowTime = 20;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.ARCHER)
            {
                nGap = 90;

                m_TempVec.y += 200;
                m_ShowTime = 20;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.BOMBER)
            {
                nGap = 100;
                
                m_TempVec.y += 85;
                m_ShowTime = 1;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.HEALER)
            {
                nGap = 0;

                // The healer's arrow starts at x = 0 whatever the hero's position; after the shift
                // below that is 100 for the own side and 0 for the opponent.
                m_TempVec.x = 0;
                m_TempVec.y += 100;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.WIZARD)
            {
                nGap = 98;

                m_TempVec.y += 160;
                m_ShowTime = 50;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.ICE)
            {
                nGap = 150;

                m_TempVec.y += 80;
                m_ShowTime = 5;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.SUMMONER)
            {
                nGap = 100;

                // Summoner skill shots spawn lower and appear sooner (20 ticks) than normal shots
                // (50 ticks).
                if (m_Skill)
                {
                    m_TempVec.y += 100;
                    m_ShowTime = 20;
                }
                else
                {
                    m_TempVec.y += 150;
                    m_ShowTime = 50;
                }

            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.THUNDER)
            {
                nGap = 110;

                m_TempVec.y += 160;
                m_ShowTime = 20;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.VAMPIRE)
            {
                nGap = 50;

                m_TempVec.y += 70;
                m_ShowTime = 1;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.JUGGLER)
            {
                nGap = 100;

                m_TempVec.y += 85;
                m_ShowTime = 1;
            }
            else if (nHero.HERO == (int)DEF_Balancing_Hero.PAWN.WIZARDSFARM)
            {
                nGap = 0;

                if (!m_Other)
                    m_TempVec.x -= 100;
                else
                    m_TempVec.x += 100;

                m_TempVec.y += 100;

                m_ShowTime = 40;
            }
            else
            {
                // Unlisted heroes only rise 50 and keep a delay of 0.
                m_TempVec.y += 50;
            }

            // Example: an opposing ARCHER at x = 600 starts at 510 (600 - 90); an own ARCHER at x
            // = -600 starts at -500, since the own side adds 100 for every hero.
            if (m_Other)
            {
                m_TempVec.x -= nGap;
            }
            else
            {
                m_TempVec.x += 100;
            }

            transform.localPosition = m_TempVec;
            m_FirstPos = m_TempVec;

            // Cleared so nothing shows during the delay; FixedUpdate assigns the sprite on the
            // show tick.
            m_UIArrow.sprite = null;

            gameObject.SetActive(true);

            return true;
        }
        
        // Already in flight, so the caller has to try another pooled arrow.
        return false;
    }

    public int Remove()
    {
        // Timer and flag are reset before deactivating so the next Create starts from tick 0.
        m_Timer = 0;
        m_Create = false;

        gameObject.SetActive(false);

        return m_Hero;
    }

    public bool IsSkill
    {
        get 
        {
            return m_Skill;
        }
    }

    public HeroTeamSpine HeroSpine()
    {
        return m_HeroSpine;
    }

    public int Hero
    {
        get { return m_Hero; }
    }

    public bool Other()
    {
        return m_Other;
    }

    public bool CheckCrash()
    {
        // True once the delay has elapsed; with a delay of 0 it is true straight after Create.
        if (m_Timer < m_ShowTime)
            return false;
        
        return true;
    }

    public bool IsCreate()
    {
        return m_Create;
    }

    /// <summary>
    /// Must run before Create, which writes to the SpriteRenderer cached here.
    /// </summary>
    public void Init(GameObject nPageStage, bool nOther)
    {
        m_Create = false;

        m_Other = nOther;
        m_PageStage = nPageStage.GetComponent<InterfaceFightStage>();
        m_Rigidbody = transform.GetComponent<Rigidbody2D>();

        m_UIArrow = transform.GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        if (m_Create)
        {
            // Direction sign: +1 moves right for the own side, -1 left for the opponent.
            float nGap = 1;

            if (m_Other)
            {
                nGap = -1;
            }
            
            // Incremented before any test, so with delay 1 the very first tick is the show tick;
            // with delay 0 the timer starts at 1, the show branch never runs and the sprite stays
            // null.
            ++m_Timer;

            if (m_Timer < m_ShowTime)
            {
                // During the delay the arrow only drifts along transform.right, 0.1 for the archer
                // and 0.001 for others; returning here skips the hit and range checks.
                if (m_Hero == (int)DEF_Balancing_Hero.PAWN.ARCHER)
                {
                    m_Rigidbody.velocity = transform.right * 0.1f * nGap;
                }
                else
                {
                    m_Rigidbody.velocity = transform.right * 0.001f * nGap;
                }
                
                return;
            }
            else if (m_Timer == m_ShowTime)
            {
                // Show tick: sprite index and local scale are picked per hero, and the flight code
                // below still runs in this same tick.
                if (m_Hero == (int)DEF_Balancing_Hero.PAWN.HAMMER)
                {
                    m_TempVec.Set(120, 120, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(1);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.LANCE)
                {
                    m_TempVec.Set(100, 100, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(2);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.ARCHER)
                {
                    m_TempVec.Set(70, 70, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(3);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.BOMBER)
                {
                    m_TempVec.Set(40, 40, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(3);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.WIZARD)
                {
                    m_TempVec.Set(70, 70, 0);

                    // Wizard sprite by star: 3 or less uses index 4, 4 and above use index 5.
                    if(DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR <= 3)
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(4);
                    else if(DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 4)
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(5);
                    else if(DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR >= 5)
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(5);

                    transform.localScale = m_TempVec;
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.ICE)
                {
                    // Scale grows 5 per star from 35, so STAR 3 gives 50.
                    m_TempVec.Set(35 + (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR * 5), 35 + (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR * 5), 0);

                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(7);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.SUMMONER)
                {
                    if (m_Skill)
                    {
                        m_TempVec.Set(50, 50, 0);
                    }
                    else
                    {
                        m_TempVec.Set(70, 70, 0);
                    }
                    
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(3);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.THUNDER)
                {
                    // Thunder steps through sprites 8, 9 and 10 in pairs of stars, with scales 70,
                    // 100, 100, 140, 100, 140 for stars 0 to 5 and above.
                    if(DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 0)
                    {
                        m_TempVec.Set(70, 70, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(8);
                    }
                    else if(DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 1)
                    {
                        m_TempVec.Set(100, 100, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(8);
                    }
                    else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 2)
                    {
                        m_TempVec.Set(100, 100, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(9);
                    }
                    else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 3)
                    {
                        m_TempVec.Set(140, 140, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(9);
                    }
                    else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR == 4)
                    {
                        m_TempVec.Set(100, 100, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(10);
                    }
                    else if (DEF_Balancing_Hero.getHero(m_Hero, m_Other).STAR >= 5)
                    {
                        m_TempVec.Set(140, 140, 0);
                        m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(10);
                    }

                    transform.localScale = m_TempVec;
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.JUGGLER)
                {
                    m_TempVec.Set(50, 30, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(3);
                }
                else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.VAMPIRE)
                {
                    m_TempVec.Set(50, 50, 0);
                    transform.localScale = m_TempVec;
                    m_UIArrow.sprite = m_RootSprite.getHeroTeamArrow(3);
                }
                else
                {

                }

                // The opponent's sprite is mirrored by negating x of the scale that was just set.
                if (m_Other)
                {
                    m_TempVec = transform.localScale;
                    m_TempVec.x *= -1;
                    transform.localScale = m_TempVec;
                }
            }

            if (m_Hero == (int)DEF_Balancing_Hero.PAWN.ARCHER)
            {
                // Archer arc, with k the ticks since the show tick: the y direction is 1 - 0.05k,
                // held at -0.5 from k = 30, and the speed is 0.5 + 0.1k. Own side: k = 0 gives
                // velocity (0.5, 0.5), k = 10 gives (1.5, 0.75), k = 30 gives (3.5, -1.75).
                float nY = 1 - ((m_Timer - m_ShowTime) * 0.05f);

                nY = nY < -0.5f ? -0.5f : nY;

                m_TempVec.Set(1 * nGap, nY, 0);

                m_Rigidbody.velocity = m_TempVec * (0.5f + ((m_Timer - m_ShowTime) * 0.1f));
                m_UIArrow.transform.eulerAngles = m_Rigidbody.transform.eulerAngles;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.HAMMER)
            {
                // These heroes fly straight at a fixed velocity: x carries the direction sign and
                // y a small upward drift.
                m_TempVec.Set(1 * nGap, 0.15f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.BOMBER)
            {
                m_Rigidbody.velocity = transform.right * 4 * nGap;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.WIZARD)
            {
                m_TempVec.Set(1.5f * nGap, 0.15f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.SUMMONER)
            {
                m_TempVec.Set(2 * nGap, 0.15f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.THUNDER)
            {
                m_TempVec.Set(1.5f * nGap, 0.17f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.VAMPIRE)
            {
                m_TempVec.Set(4 * nGap, 0.1f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (m_Hero == (int)DEF_Balancing_Hero.PAWN.JUGGLER)
            {
                m_TempVec.Set(8 * nGap, 0.15f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else if (DEF_Balancing_Hero.IsWARRIOR(m_Hero))
            {
                m_TempVec.Set(3 * nGap, 0.2f, 0);
                m_Rigidbody.velocity = m_TempVec;
            }
            else
            {
                // Any other hero moves along its own right vector at speed 10.
                m_Rigidbody.velocity = transform.right * 10 * nGap;
            }

            // A vampire arrow skips the stage hit test while the firing side has an ARCHER or
            // MAGIC job on the field, so only the range check can remove it.
            if (m_Hero == (int)DEF_Balancing_Hero.PAWN.VAMPIRE &&
                (m_PageStage.FindJobInMyTeamAtField(DEF_Balancing_Hero.JOB.ARCHER, m_Other) || m_PageStage.FindJobInMyTeamAtField(DEF_Balancing_Hero.JOB.MAGIC, m_Other))
                )
            {
                
            }
            else if ( m_PageStage.DamageTarget(m_Other, transform.localPosition.x, m_Hero) )
            {
                // The stage resolves the hit from the x position and hero id; on a hit the arrow
                // returns to the pool and this tick ends.
                Remove();
                return;
            }

            // Extra travel past attack range before despawn: 100, or 500 for the vampire. Example:
            // an own arrow launched from x = 0 with attack range 300 is removed once x exceeds
            // 400.
            int nRange = 100;

            if (m_Hero == (int)DEF_Balancing_Hero.PAWN.VAMPIRE)
                nRange = 500;


            if (m_Other)
            {
                // The opponent travels toward smaller x, so the test is mirrored.
                if (transform.localPosition.x < m_FirstPos.x - DEF_Balancing_Hero.ATTACK_RANGE(m_Hero, m_Other) - nRange)
                {
                    Remove();
                }
            }
            else
            {
                if (transform.localPosition.x > m_FirstPos.x + DEF_Balancing_Hero.ATTACK_RANGE(m_Hero, m_Other) + nRange)
                {
                    Remove();
                }
            }
        }
    }
}
