/*
 * Runs one pooled enemy on the stage. Init must run first, because Create uses the child objects
 * it caches. Create claims a free slot (m_Sort below zero), sets HP, start position and collider
 * placement, and loads the Spine skeleton. Each FixedUpdate, while the monster is live and the
 * game is neither paused nor over, freeze, stop and hero-8 effects can hold it still; otherwise it
 * walks toward lower x until the stage reports a hero in range, then fires missiles through the
 * stage on a timer. DamageByArrow and DamageByTeamArrow subtract HP, push it right and, on death,
 * call Remove, count the kill and drop loot.
 */
using LitJson;
using System.Collections;
using System.Text;
using UnityEngine;

//=========================================================================================================================
//
//	Monster 컨트롤
//
//=========================================================================================================================
public class Monster : MonoBehaviour, InterfaceFightUnit
{
	/// <summary>
	/// Becomes true the first time the monster reaches attack range, so the attack timer is primed
	/// only on that first arrival.
	/// </summary>
	bool			m_FirstAttack;
	int				m_Monster8Effect;
	float			m_EffectIceFrame;
	float			m_StopTime;
	/// <summary>
	/// Spawn index from Create, used to key this monster's damage popups in StartDamageEffect and
	/// RemoveDamageEffect.
	/// </summary>
	int				m_CreateCount;
	int				m_Level;
	long			m_HP;
	int				m_Push;
	int				m_MonsterPlus;
	/// <summary>
	/// Monster kind, 0 to 3, while live, and -1 while the pooled slot is free; IsLive, Create,
	/// FixedUpdate and the hit methods all test it.
	/// </summary>
	int				m_Sort = -1;
	DEF_Balancing_Hero.JOB	m_Job;
	page_stage		m_PageStage;
	SpriteRenderer	m_EffectIce;
	MonsterCrash	m_CrashHead;
	MonsterCrash	m_CrashBody;
	/// <summary>
	/// Scratch vector reused for every position edit, so each use reloads it from the transform
	/// first.
	/// </summary>
	Vector3			m_TempVec = default(Vector3);
	StringBuilder	m_TempStr = new StringBuilder();
    Spine.Unity.SkeletonAnimation m_MonsterSpine;

    DieEffect		m_DieEffect;

	// 몬스터 생성
	//
	public bool Create(int nSort, int nLevel, int nCreateCount, bool nAuto, bool nInfinite)
	{
		// Only a free slot is set up; a live monster returns false so the caller can try another
		// pooled instance.
		if(m_Sort < 0)
		{
			m_StopTime = 0.0f;
			m_Monster8Effect = 0;
			m_EffectIceFrame = 0.0f;
			m_EffectIce.gameObject.SetActive(false);
			m_CrashHead.gameObject.SetActive(true);
			m_CrashBody.gameObject.SetActive(true);
			gameObject.SetActive(true);
			m_Push = 0;
			m_FirstAttack = false;
            m_CreateCount = nCreateCount;
            


            m_Sort = nSort;
			m_Level = nLevel;
            // StartCoroutine runs SpineSetting up to its yield at once, so the skeleton is loaded
            // before the animation calls below; SpineSetting reads m_Sort, which is set on the
            // line above.
            StartCoroutine(SpineSetting());
            m_HP = DEF_Balancing_Monster.HP(nSort, nLevel);
			if(nAuto)
			{
				// Auto mode gives 70% HP, so 1000 becomes 700, truncated toward zero.
				m_HP = (long)(m_HP * 0.7f);
			}

			// 위치 잡고
			//
			if(nInfinite)
			{
				// Infinite mode spawns at x 1600 instead of 800, farther from the heroes.
				m_TempVec.Set(1600, -188.0f, 0.0f);
            }
			else
			{
				m_TempVec.Set(800.0f, -188.0f, 0.0f);
			}

			transform.localPosition = m_TempVec;
			
			m_EffectIce.transform.localPosition = DEF_Balancing_Monster.LocalPosition_EFFECT_ICE(nSort);
			m_EffectIce.transform.localScale = DEF_Balancing_Monster.LocalScale_EFFECT_ICE(nSort);

			m_CrashHead.transform.localPosition = DEF_Balancing_Monster.LocalPosition_HEAD_CRASH(nSort);
			m_CrashHead.transform.localScale = DEF_Balancing_Monster.LocalScale_HEAD_CRASH(nSort);

			m_CrashBody.transform.localPosition = DEF_Balancing_Monster.LocalPosition_BODY_CRASH(nSort);
			m_CrashBody.transform.localScale = DEF_Balancing_Monster.LocalScale_BODY_CRASH(nSort);

			// Overwritten with ATTACK_TIME the first time the monster reaches range (see
			// FixedUpdate).
			m_AttackFrame = 10.0f;
            // 외형 잡고
            RefreshTempInfo();

            Spine().state.SetAnimation(0, "walk", true);
            // The Complete handler returns the monster to wait after an attack and to walk after a
            // hit reaction.
            Spine().state.Complete += Spine_AnimationCompletedEventHandler;
            Spine().state.TimeScale = 1;

			// Sorts outside 0 to 3 keep whatever job the slot had before.
			if (m_Sort == 0) { m_Job = DEF_Balancing_Hero.JOB.ARCHER; }
			else if (m_Sort == 1) { m_Job = DEF_Balancing_Hero.JOB.MAGIC; }
			else if (m_Sort == 2) { m_Job = DEF_Balancing_Hero.JOB.WARRIOR; }
			else if (m_Sort == 3) { m_Job = DEF_Balancing_Hero.JOB.WARRIOR; }
            
            return true;
		}

		return false;
	}

	// 몬스터 밀림
	//
	public void PushBack(float nPush)
	{
		// Positive values move right, away from the heroes, since walking lowers x.
		m_TempVec = transform.localPosition;
		m_TempVec.x += nPush;
		transform.localPosition = m_TempVec;
	}

	// 화살 맞았다.
	//
	public bool DamageByArrow(bool nHead, bool nSkill, HeroArrow.SORT nArrowSort)
	{
		// Hits are ignored once the game clock has run out.
		if(page_stage.gGameTime <= 0)
		{
			return false;
		}

		if(m_Sort >= 0)
		{
			page_stage.HERO_MP = DEF_Balancing.HeroMPPlus(nSkill, page_stage.HERO_MP);

			// This is the knockback amount from getHeroArrowPush, not damage; it only scales the
			// push below.
			long nDamage = DEF_Balancing.getHeroArrowPush(false);
			
			// Damage 계산
			long lDamage = DEF_Balancing.getHeroArrowDamage(nSkill, m_PageStage.IsPlayHero(0), m_PageStage.IsPlayHero(3), m_PageStage.IsPlayHero(8));
			m_HP -= lDamage;

			// 밀어내기 효과
			if (transform.localPosition.x < 800 ) 
			{
				if (nHead)
				{
					if (!nSkill)
					{
						if (transform.localPosition.x < 1650) 
						{
							m_TempVec = transform.localPosition;
							if (page_stage.gModeMissionDungeon)
							{
								m_TempVec.x += 2.0f;
								m_TempVec.x += nDamage * 0.05f;
                            }
							else
							{
								m_TempVec.x += 20;
								m_TempVec.x += nDamage * 0.5f;
							}
							transform.localPosition = m_TempVec;
						}
					}
				}
				else
				{
					// Body hits skip the flat bonus, so the same push of 40 moves the monster 20
					// units, or 2 in dungeon mode.
					if (!nSkill)
					{
						if (transform.localPosition.x < 1650)
						{
							m_TempVec = transform.localPosition;
							if (page_stage.gModeMissionDungeon)
							{
								m_TempVec.x += nDamage * 0.05f;
							}
							else
							{
								m_TempVec.x += nDamage * 0.5f;
							}
							transform.localPosition = m_TempVec;
						}
					}
				}

				// Skill arrows get a flat 10-unit push instead of the scaled one.
				if (nSkill)
				{
					m_TempVec = transform.localPosition;
					m_TempVec.x += 10;
					transform.localPosition = m_TempVec;
				}
			}

			RefreshTempInfo();

			// Damage 표시
			m_PageStage.StartDamageEffect(lDamage, m_TempVec, nHead, m_Sort, m_CreateCount, DEF_Balancing.gCriticalDamage, DEF_Balancing.gSuperCritical);

			// 죽었냐
			if (m_HP <= 0)
			{
				// On death the order is: recover ring MP, free the slot, add field energy, count
				// the kill and one EXP, then either record a level-up or, when the kill count
				// reaches MONSTER_MAX outside hero mode, clear the stage; a kill that levels up
				// skips the clear check.
				DEF_Balancing.RingRecoveryMP();
				Remove(true);
				m_PageStage.GetEnergyFromField(true);
				page_stage.REMOVE_COUNT++;
				DEF.EXP += 1;

                DEF_Balancing.getSoulFromField();
                int nNextLevel = DEF.LEVEL();
                if (nNextLevel > page_stage.NOW_LEVEL)
				{
					page_stage.NOW_LEVEL = DEF.LEVEL();
                }
				else
				{
					if (page_stage.REMOVE_COUNT >= page_stage.MONSTER_MAX)
					{
						if (!page_stage.IsHeroMODE)
						{
							// 스테이지 클리어다.
							m_PageStage.Clear();
						}
                    }
                }

				GetItemAfterMonsterDie();
				return true;
			}
            else
            {
                // Only survivors of an ICE arrow freeze.
                if (nArrowSort == HeroArrow.SORT.ICE)
                {
                    Spine_IceOn();
                }
            }
        }

		return false;
	}

	// 팀화살 맞았다.
	//
	public bool DamageByTeamArrow(int nAttackHero, float nMulti, bool nSkill)
	{
		if(page_stage.gGameTime <= 0)
		{
			return false;
		}

		// Damage 계산
		long lDamage = DEF_Balancing.getHeroTeamDamage(nAttackHero, nMulti, nSkill, 
			m_PageStage.IsPlayHero(5), m_PageStage.IsPlayHero(17), m_PageStage.IsPlayHero(18), m_PageStage.IsPlayHero(20),
			m_PageStage.IsPlayHero(22), m_PageStage.Hero19_GetDieCount());
		// HP first passes through EffectKillNow for the attacking hero, then the team damage is
		// subtracted.
		m_HP = DEF_Balancing.EffectKillNow(nAttackHero, -1, m_HP);

		int nGetEnergy = DEF_Balancing.EffectGetEnergy_AfterAttack(nAttackHero);
		if (nGetEnergy > 0)
		{
			m_PageStage.GetEnergy(nGetEnergy);
		}

		m_HP -= lDamage;

		// Damage 표시
		if (DEF_Balancing.gTeamCritical)
		{
			// The popup value is 0; only the critical flag differs between the two calls.
			m_PageStage.StartDamageEffect(0, transform.localPosition, false, 0, 0, true);
		}
		else
		{
			m_PageStage.StartDamageEffect(0, transform.localPosition, false, 0, 0, false, false, true);
		}

		// 죽었냐
		if (m_HP <= 0)
		{
			// Team kills count toward MONSTER_MAX but add no EXP and run no level check; the loot
			// roll gets the attacking hero's index.
			Remove(true);
			page_stage.REMOVE_COUNT++;
			if (page_stage.REMOVE_COUNT >= page_stage.MONSTER_MAX)
			{
				if (!page_stage.IsHeroMODE)
				{
					// 스테이지 클리어다.
					m_PageStage.Clear();
				}
			}

			GetItemAfterMonsterDie(nAttackHero);
			m_PageStage.GetEnergyFromField(true);
			return true;
		}
		else // 안 죽었냐
		{
			m_TempVec = transform.localPosition;
			// A survivor is pushed right by the attacking hero's PUSH value and plays the one-shot
			// "head" reaction.
			int nPush = DEF_Balancing_Hero.PUSH(nAttackHero);
			m_TempVec.x += nPush;
			transform.localPosition = m_TempVec;

            Spine().state.SetAnimation(0, "head", false);
            Spine().state.TimeScale = 1;

            // The job is passed as a negated int.
            int nEffectStopTime = DEF_Balancing.EffectStop_AfterAttack(nAttackHero, (int)m_Job * -1);
			if (nEffectStopTime > 0)
			{
				Effect_Stop_Start(nEffectStopTime);
			}
        }

        return false;
	}

	// 근처 워리어 타격
	//
	public void DamageNearByTarget(int nHero, int nGab)
	{
		// Passes this monster's own x so the stage can measure nearby targets from it.
		m_PageStage.DamageNearByTarget(nHero, nGab, transform.localPosition.x);
	}

	// 박치기 하다가 죽으면
	//
	public long SelfCrushRemove()
	{
		// Only sort 3 dies from its own crash; it returns ATT from Remove, and every other sort
		// gets -1 and stays alive.
		if(m_Sort == 3)
		{
			return Remove(true);
		}

		return -1;
	}

	// 몬스터 죽이고
	//
	public long Remove(bool nEffect)
	{
		int nTemp = m_Sort;

		// Clearing m_Sort first marks the slot free, so Create can reuse it.
		m_Sort = -1;
		gameObject.SetActive(false);
		m_PageStage.RemoveDamageEffect(m_CreateCount);
        // The skeleton asset is dropped here; SpineSetting loads it again on the next Create.
        m_MonsterSpine.skeletonDataAsset = null;

        if (nEffect && nTemp >= 0)
		{
			// 죽는 효과 만들고
			m_TempVec = transform.position;
			// Each sort raises the death effect by its own height offset.
			if (nTemp == 0) { m_TempVec.y += 0.3f; }
			else if (nTemp == 1) { m_TempVec.y += 0.49f; }
			else if (nTemp == 2) { m_TempVec.y += 0.2f; }
			else if (nTemp == 3) { m_TempVec.y += 0.1f; }
			DieEffect tempDieEffect = Instantiate(m_DieEffect, m_TempVec, Quaternion.identity) as DieEffect;
			tempDieEffect.transform.eulerAngles = m_DieEffect.transform.eulerAngles;
			tempDieEffect.gameObject.SetActive(true);
			// The cloned death effect is destroyed after one second.
			Destroy(tempDieEffect.gameObject, 1.0f);
		}

		// m_Sort is already -1 here, so ATT is asked for the saved sort that died.
		return DEF_Balancing_Monster.ATT(nTemp, m_Level);
	}

	// 스테이지 다시 시작~~! 재활용가능시~~!
	//
	public void RetryStage()
	{
		if(m_Sort >= 0)
		{
			m_TempVec = transform.localPosition;
			// On retry, live monsters are set 500 units farther right.
			m_TempVec.x += 500.0f;
			transform.localPosition = m_TempVec;
		}
	}

	public bool IsLive { get { if (m_Sort >= 0) { return true; } return false; } }
	public int MonsterSort { get { return m_Sort; } }

    // HP 줄이기
	public void HP_DOWN(float nPercent)
	{
		// Scales HP by the factor given, truncating: 0.5 turns 1001 into 500.
		m_HP = (long) (m_HP * nPercent);
	}

	// 영웅8
	public void DamagedByMagicHero8()
	{
		m_Monster8Effect = DEF_Balancing.EffectMagicHero8(gameObject);
	}

	// 다리 얼림
	//
	public void Spine_IceOn()
	{
		// Freezes the animation and hides both colliders, so arrows stop registering; FixedUpdate
		// passes m_EffectIceFrame through Effect_IceOn each tick and holds the monster while it
		// stays above zero.
		m_EffectIceFrame = 1;
		Spine().state.TimeScale = 0.0f;
		m_EffectIce.gameObject.SetActive(true);
		m_CrashHead.gameObject.SetActive(false);
		m_CrashBody.gameObject.SetActive(false);
	}

	// 시간 멈추기
	//
	public void Effect_Stop_Start(int nSecond)
	{
		// FixedUpdate passes m_StopTime through Effect_Stop each tick and holds the monster while
		// it stays above zero.
		m_StopTime = nSecond;

		Spine().state.TimeScale = 0.0f;
	}

	// Interface
	// 영웅 찾기
	//
	public bool FindHeroJobInField(DEF_Balancing_Hero.JOB nJob)
	{
		return m_PageStage.GetComponent<InterfaceFightStage>().FindJobInMyTeamAtField(nJob);
	}

	// 직업
	//
	public bool IsJob(DEF_Balancing_Hero.JOB nJob) { if (m_Job == nJob) { return true; } return false; }
	public DEF_Balancing_Hero.JOB UnitJob() { return m_Job; }

    //=========================================================================================================
    // 초기화
    //
    public void Init(page_stage nPageStage)
    {
        m_PageStage = nPageStage;
        // Children are looked up by name, so the prefab must have children named monster_spine,
        // effect_ice, head and body.
        m_MonsterSpine = transform.Find("monster_spine").GetComponent<Spine.Unity.SkeletonAnimation>();

        m_EffectIce = transform.Find("effect_ice").GetComponent<SpriteRenderer>();
        m_CrashHead = transform.Find("head").GetComponent<MonsterCrash>();
        m_CrashHead.Init(this);
        m_CrashBody = transform.Find("body").GetComponent<MonsterCrash>();
        m_CrashBody.Init(this);


        // Template for the death effect, found under the stage; Remove clones it.
        m_DieEffect = m_PageStage.transform.Find("DieEffect").GetComponent<DieEffect>();
    }

    float			m_AttackFrame;
	public void FixedUpdate()
	{
		// Checks run in order: ice, stop, then hero 8; any of them still active returns before
		// movement, and the ice sprite is hidden only once all three have ended.
		if(m_Sort >= 0)
		{
			// 일시 중지 시키는 놈.
			if(page_stage.PAUSE)
			{
				return;
			}

			// 게임 끝났음.
			if(m_PageStage.CheckGameOver())
			{
				return;
			}

			// 얼었는가
			m_EffectIceFrame = DEF_Balancing.Effect_IceOn(m_EffectIceFrame, Spine(), m_EffectIce.gameObject, m_CrashHead.gameObject, m_CrashBody.gameObject);
			if(m_EffectIceFrame > 0)
			{
				return;
			}

			// 시간이 멈췄는가
			m_StopTime = DEF_Balancing.Effect_Stop(m_StopTime, Spine());
			if(m_StopTime > 0)
			{
				return;
			}

			// 8번 영웅 효과
			m_Monster8Effect = DEF_Balancing.Effect_Hero8(m_Monster8Effect, Spine(), m_EffectIce.gameObject, m_CrashHead.gameObject, m_CrashBody.gameObject);
			if(m_Monster8Effect > 0)
			{
				return;
			}

			// 얼음
			if(m_EffectIce.gameObject.activeSelf)
			{
				m_EffectIce.gameObject.SetActive(false);
			}

			m_TempVec = transform.localPosition;

			// 걸어가고
			if(! m_PageStage.CanIAttackHero(m_TempVec, DEF_Balancing_Monster.ATTACK_RANGE(m_Sort)))
			{
				// The walk animation is restarted only when it is not already playing, so it keeps
				// looping smoothly.
				if (Spine().AnimationName != "walk")
                {
                    Spine().state.SetAnimation(0, "walk", true);
                    Spine().state.TimeScale = 1;
                }
                m_TempVec.x -= DEF_Balancing_Monster.MOVE_SPEED(m_Sort);
			}
			else // 공격가능한 거리까지 도달했으면
			{
				// On the first arrival, priming m_AttackFrame to ATTACK_TIME makes the first shot
				// fire on this same tick. With ATTACK_TIME 2, the frame is 2 plus deltaTime, the
				// shot fires and the frame resets to 0, and the next shot comes about 2 seconds
				// later.
				if (Spine().AnimationName == "walk")
                {
                    Spine().state.SetAnimation(0, "wait", true);
                    Spine().state.TimeScale = 1;

                    if (!m_FirstAttack)
                    {
                        m_AttackFrame = DEF_Balancing_Monster.ATTACK_TIME(m_Sort);
                        m_FirstAttack = true;
                    }
                }

				// 공격하고
				if(m_Sort == 0)
				{
					m_AttackFrame += Time.deltaTime;
					if(m_AttackFrame >= DEF_Balancing_Monster.ATTACK_TIME(m_Sort))
					{
						m_AttackFrame = 0.0f;
						m_PageStage.MakeMonsterArrow(this, m_Sort, transform.position, DEF_Balancing_Monster.ATT(m_Sort, m_Level));

                        Spine().state.SetAnimation(0, "attack", false);
                        Spine().state.TimeScale = 1;
                    }
				}
				else if(m_Sort == 1)
				{
					m_AttackFrame += Time.deltaTime;
					if(m_AttackFrame >= DEF_Balancing_Monster.ATTACK_TIME(m_Sort))
					{
						m_AttackFrame = 0.0f;
						m_PageStage.MakeMonsterArrow(this, m_Sort, transform.position, DEF_Balancing_Monster.ATT(m_Sort, m_Level));

                        Spine().state.SetAnimation(0, "attack", false);
                        Spine().state.TimeScale = 1;
                    }
				}
				else if(m_Sort == 2)
				{
					m_AttackFrame += Time.deltaTime;
					if(m_AttackFrame >= DEF_Balancing_Monster.ATTACK_TIME(m_Sort))
					{
						m_AttackFrame = 0.0f;
						m_PageStage.MakeMonsterArrow(this, m_Sort, transform.position, DEF_Balancing_Monster.ATT(m_Sort, m_Level));

                        Spine().state.SetAnimation(0, "attack", false);
                        Spine().state.TimeScale = 1;
                    }
				}
				else if(m_Sort == 3)
				{
				}


				
				// 링 효과 : 공격할 때 확률적으로 체력 10% 깎임
				long lTimerTenRing = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.CROSS_ATT);
				// Random.Range(0, 1000) yields 0 to 999, so the chance is lTimerTenRing per
				// thousand on each fixed tick the monster spends in range; 50 gives 5% per tick.
				if (lTimerTenRing > 0 && Random.Range(0, 1000) % 1000 < lTimerTenRing)
				{
					// Integer multiply then divide: 1005 becomes 904. The result is floored at 1,
					// so this effect never kills.
					m_HP *= 90;
					m_HP /= 100;
					m_HP = m_HP <= 0 ? 1 : m_HP;
				}
			}
			// Writes back the walked position; in range, x is unchanged.
			transform.localPosition = m_TempVec;
		}
	}
    private void RefreshTempInfo()
	{
	}

//==============================================================================================
// 몬스터 스파인 만들기
//
	IEnumerator SpineSetting()
	{
		// Builds the resource path. Sort 1 with HeroBestHeroMode 60 gives
		// "Spine/Monster_2_1/skeleton_SkeletonData"; in dungeon mode it gives
		// "Spine/Monster_2_dungeon/skeleton_SkeletonData".
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("Spine/Monster_");
		if(page_stage.gModeMissionDungeon)
		{
			m_TempStr.Append((m_Sort+1).ToString());
			m_TempStr.Append("_dungeon");
		}
		else
		{
			if(DEF.HeroBestHeroMode < 50)
			{
				m_MonsterPlus = 0;
				m_TempStr.Append((m_Sort + 1).ToString());
			}
			else if(DEF.HeroBestHeroMode < 100)
			{
				m_MonsterPlus = 1;
				m_TempStr.Append((m_Sort + 1).ToString());
				m_TempStr.Append("_1");
			}
			else
			{
				m_MonsterPlus = 2;
				m_TempStr.Append((m_Sort + 1).ToString());
				m_TempStr.Append("_2");
			}
		}

		m_TempStr.Append("/");
        m_TempStr.Append("skeleton_SkeletonData");

        // Resources.Load returns null when no asset exists at the path, which leads to the debug
        // message below.
        m_MonsterSpine.skeletonDataAsset = Resources.Load(m_TempStr.ToString()) as Spine.Unity.SkeletonDataAsset;
        if (m_MonsterSpine.skeletonDataAsset != null)
        {
            if (m_MonsterSpine.skeletonDataAsset.atlasAssets != null)
            {
                // Cached atlas and skeleton data are cleared before Initialize(true) builds the
                // skeleton; Initialize runs even when the load failed.
                m_MonsterSpine.skeletonDataAsset.atlasAssets[0].Clear();
            }
            m_MonsterSpine.skeletonDataAsset.Clear();
        }

        else
        {
            DEF.DEBUG("Load Monster Spine Fail !!!!!!!!!!!!!!!!!!!!!!!!!!!");
        }
        m_MonsterSpine.Initialize(true);
        yield return null;
    }
    private Spine.Unity.SkeletonAnimation Spine()
    {
        return m_MonsterSpine;
    }
    //
    // listen for an Animation.Complete event to chain animations together
    //
    void Spine_AnimationCompletedEventHandler(Spine.TrackEntry nEntry)
    {
        // After an attack, the monster loops wait. After a hit reaction, it resumes walking only
        // when m_StopTime is exactly 0.
        if (nEntry.Animation.Name.StartsWith("attack"))
        {
            Spine().state.SetAnimation(0, "wait", true);
            Spine().state.TimeScale = 1;
        }
        else if (nEntry.Animation.Name.StartsWith("head"))
        {
            if(m_StopTime == 0)
            {
                Spine().state.SetAnimation(0, "walk", true);
                Spine().state.TimeScale = 1;
            }
            else
            {
                DEF.DEBUG("GORILA");
            }
        }
    }

    //=========================================================================================================
    // 웨품템, 코인, 돈 중 하나 떨구는 시스템
    //
    void GetItemAfterMonsterDie(int nHero = -1)
	{
		// lTemp falls in 0 to 9999. With HeroFocusHeroMode 100, nSoul is 200, so a weapon drops
		// below 1200 (12%), cash in 1200 to 1399 (2%), and gold otherwise. nSoul is capped at
		// 1000.
		int lTemp = Random.Range(0, 100000) % 10000;
		long nSoul = DEF.HeroFocusHeroMode * 2;
        nSoul = nSoul > 1000 ? 1000 : nSoul;
		// 1
		if (lTemp < 1000 + nSoul)
		{
			// The weapon kind is lTemp modulo 6.
			DEF_Balancing_Weapon.WEAPON nWeaponSort = (DEF_Balancing_Weapon.WEAPON)(lTemp % 6);
			int nWeaponLevel = DEF_Balancing_Weapon.getWeaponLevel();
			if (m_PageStage.GetWeaponItem(nWeaponSort, nWeaponLevel, transform.localPosition, m_Sort))
			{
				DEF_Balancing_Weapon.ListWeaponAdd(nWeaponSort, nWeaponLevel);

				if(DEF.gSkill_1_Weapon > 0)
				{
					// With gSkill_1_Weapon, the same weapon is added to the list twice.
					DEF_Balancing_Weapon.ListWeaponAdd(nWeaponSort, nWeaponLevel);
				}
			}
		
		}
		// 2
		else if (lTemp < 1200 + nSoul)
		{
			// The count passed is 1, or 2 when gDouble is positive.
			int nCash = 1;
			if (pop_stage_select.gDouble > 0)
			{
				nCash = 2;
			}
			DEF.UseCash(nCash);
			m_PageStage.GetCash(nCash, transform.localPosition, m_Sort);
		}
		// 3
		else
		{
			long lGold = DEF_Balancing_Monster.GOLD(DEF.HeroFocusHeroMode);

			if(page_stage.gModeDungeonInfinite)
			{
                // Infinite dungeon gold uses half the monster level, capped at 1000: level 3001
                // gives 1500, which is capped to 1000.
                int nCalcLevel = m_Level / 2;
                nCalcLevel = nCalcLevel > 1000 ? 1000 : nCalcLevel;
				lGold = DEF_Balancing_Monster.GOLD(nCalcLevel);
			}

			// Multipliers stack: the skill doubles, gDouble multiplies, and hero 12 at two stars
			// or more doubles again with 10% chance.
			if (DEF.gSkill_2_Gold > 0)
			{
				lGold *= 2;
			}
			if (pop_stage_select.gDouble > 0)
			{
				lGold *= pop_stage_select.gDouble;
			}

			if(nHero == 12)
			{
				if(DEF_Balancing_Hero.getHero(nHero).STAR >= 2)
				{
					if(Random.Range(0, 100) < 10)
					{
						lGold *= 2;
					}
				}
			}

			DEF.UseGold(lGold);
			m_PageStage.GetGold(lGold, transform.localPosition, m_Sort);
		}
	}
}
