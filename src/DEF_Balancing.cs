/*
 * Static balancing rules for a hero battle game: mission level thresholds and rewards, soul and
 * castle values, and the damage, push, heal, stun and spawn effects of arrows and hero teams. Most
 * methods read the hero's setup through DEF, DEF_Balancing_Weapon, DEF_Balancing_Ring and
 * DEF_Balancing_Hero, with a bool that picks the player's side or the other side. Chance rolls use
 * UnityEngine.Random.Range, often reduced with modulo to a 0–99, 0–999 or 0–9999 range, and
 * compare it with a rate in those same units. Some state is shared between calls: a string builder
 * reused by the text methods, the two sides' HP fields, and three flags that report which critical
 * case the last damage call hit. Hero-specific bonuses are chosen by hero index and unlocked by
 * that hero's STAR count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Spine.Unity;


public class DEF_Balancing
{
	/// <summary>
	/// Shared builder for the string methods; each clears it before appending, and the caller gets
	/// a new string from ToString, so a later reuse does not change a string already returned.
	/// </summary>
	public static StringBuilder m_TempStr = new StringBuilder();

	/// <summary>
	/// Progress thresholds per mission (11 rows) and per mission level (10 columns, matching
	/// MISSION_MAX_LEVEL); a row's value at column i is the progress that must be reached to go
	/// past level i+1.
	/// </summary>
	public static long[,] MISSION_MAX =
	{
		{    5,    20,    70,   300,  1000,  3000,  7000, 15000, 30000,  60000}, // 아군공격 x번으로 성을 파괴
		{    5,    20,    70,   300,  1000,  3000,  7000, 15000, 30000,  60000}, // 보스를 아건 공격 x번으로 다운
		{    2,     4,     8,    16,    32,    64,   128,   256,   512,   1024},
		{    2,     4,     8,    16,    32,    64,   128,   256,   512,   1024},
		{    2,     4,     8,    16,    32,    64,   128,   256,   512,   1024},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
		{    5,    10,    20,    40,    80,   160,   320,   640,  1280,   2560},
	};

	public const int	MAX_HERO_LEVEL				= 80;
	public const int	MISSION_MAX_LEVEL			= 10;

	/// <summary>
	/// Fixed x positions used by the battle scene; they are not read by the methods shown here.
	/// </summary>
	public const float	CASTLE_POSITION				= 420;
	public const float	PVP_HERO_POSITION			= 450;
	/// <summary>
	/// Current HP of the player's side; RecoverHeroHP raises it up to HP_MAX.
	/// </summary>
	public static long	HERO_HP						= 0;

	/// <summary>
	/// Current HP of the other side, the counterpart of HERO_HP when a method's "other" flag is
	/// true.
	/// </summary>
	public static long	HERO_HP_OTHER				= 0;

	public static string getGradeSprite(int nGrade)
	{
		// Clear the shared builder first, or the text from the previous call would stay at the
		// front.
		DEF_Balancing.m_TempStr.Remove(0, DEF_Balancing.m_TempStr.Length);
		DEF_Balancing.m_TempStr.Append("ranking_emblem_");
		// Grades above 18 all map to emblem 18, so 25 gives "ranking_emblem_18"; grades below 18,
		// negative ones included, are appended unchanged.
		int pVal = nGrade > 18 ? 18 : nGrade;
		DEF_Balancing.m_TempStr.Append(pVal.ToString());
		return DEF_Balancing.m_TempStr.ToString();
	}

	public static long	Coin1000Cash()
	{
		// Gold for the best hero mode times 10, then times 1000 below, which is GOLD × 10000; GOLD
		// 3 gives 30000.
		long pVal = DEF_Balancing_Monster.GOLD(DEF.HeroBestHeroMode) * 10;
		return pVal * 1000;
	}
	public static long	CoinBounceVideo()
	{
		// One twentieth of Coin1000Cash; the result is always a multiple of 10000, so the division
		// is exact: GOLD 3 gives 1500.
		return Coin1000Cash() / 20;
	}
	//--------------------------------------------------------------------
	public static int getMissionCash(int nMission)
	{
		// Cash reward is 20 per mission level, capped at 100: level 3 gives 60, level 5 or higher
		// gives 100.
		int pLevel		= DEF.MISSION_LEVEL(nMission);
		int pCash		= pLevel * 20;
		pCash			= pCash > 100 ? 100 : pCash;
		return pCash;
	}
	/// <summary>
	/// Returns the first level whose threshold is still above the current progress, and 10 once
	/// every threshold in the row has been reached.
	/// </summary>
	public static int getMissionNowLevel(int nMission)
	{
		// Example for row 0 with progress 25: 25 is not below 5 or 20 but is below 70 at i=2, so
		// the level is 3.
		for(int i=0; i<MISSION_MAX_LEVEL; i++)
			if( DEF.MISSION(nMission) < MISSION_MAX[nMission,i] )
				return i+1;
		return MISSION_MAX_LEVEL;
	}
	/// <summary>
	/// Threshold for the mission's stored level; the stored level must be 1 to 10, since it is used
	/// minus one as the column index.
	/// </summary>
	public static long getMissionMaxBounce(int nMission)
	{
		return MISSION_MAX[nMission,DEF.MISSION_LEVEL(nMission)-1];
	}
	/// <summary>
	/// Always the last column, which is the largest threshold of the row.
	/// </summary>
	public static long getMissionMaxLevelBounce(int nMission)
	{
		return MISSION_MAX[nMission,MISSION_MAX_LEVEL-1];
	}
	//--------------------------------------------------------------------
	public static int getSoulCount()
	{
		// One soul per 20 focus points plus one, capped at 10: focus 45 gives 3, focus 200 would
		// give 11 and is capped to 10.
		int pSoul		= (int)(DEF.HeroFocusHeroMode / 20 + 1);
		pSoul			= pSoul > MISSION_MAX_LEVEL ? MISSION_MAX_LEVEL : pSoul;
		return pSoul;
	}
	public static int getSoulPercent()
	{
		// Progress inside the current block of 20 in steps of 5%: focus 45 leaves 5, giving
		// (5+1)×5 = 30; the range is 5 to 100.
		int pPercent	= (int)((DEF.HeroFocusHeroMode % 20 + 1) * 5);
		return pPercent;
	}
	public static int getSoulFromField()
	{
		// One less than getSoulCount, so 0 to 9.
		int pSoul		= getSoulCount() - 1;
		return pSoul;
	}
	//--------------------------------------------------------------------
	public static int	get_Castle_MaxHP(long nStage)
	{
		// Castle HP is 100 plus the stage number, cast to int: stage 35 gives 135.
		int pCastleHP		= 100 + (int)(nStage);
		return pCastleHP;
	}
	//--------------------------------------------------------------------
	public static string getMissionDungeonPercentRingText()
	{
		// Builds the same text as the weapon version.
		return getMissionDungeonPercentWeaponText();
	}
	/// <summary>
	/// Text is the grade color, the grade name, a space, the percent and "%"; focus 6 gives grade 1
	/// and 15, so GRADE_COLOR[1] + GRADE_NAME[1] + " 15%".
	/// </summary>
	public static string getMissionDungeonPercentWeaponText()
	{
		DEF_Balancing.m_TempStr.Remove(0, DEF_Balancing.m_TempStr.Length);
		// getMissionWeaponGrade is a property, so it is read here without parentheses and used as
		// an index into the grade tables.
		DEF_Balancing.m_TempStr.Append(RootGlobal.GRADE_COLOR[getMissionWeaponGrade]);
		DEF_Balancing.m_TempStr.Append(RootGlobal.GRADE_NAME[getMissionWeaponGrade]);
		DEF_Balancing.m_TempStr.Append(" ");
		DEF_Balancing.m_TempStr.Append(getMissionWeaponPercent(DEF.gMissionDungeonLevelFocus));
		DEF_Balancing.m_TempStr.Append("%");
		return DEF_Balancing.m_TempStr.ToString();
	}
	/// <summary>
	/// Grade bands for the focused dungeon level: 0–3 give 0, 4–7 give 1, 8 and above give 2; these
	/// bands match the three runs of the percent table below.
	/// </summary>
	public static int	getMissionWeaponGrade 
	{ 
		get
		{
			if(DEF.gMissionDungeonLevelFocus < 4)
				return 0;
			else if(DEF.gMissionDungeonLevelFocus < 8)
				return 1;
			return 2;
		}
	}
	/// <summary>
	/// Percent table by dungeon level: 10, 15, 20, 25 for levels 0–3, then 5, 10, 15, 20 for 4–7,
	/// then 5, 10 for 8–9, and 1 for any other level; case 0, 5 and 9 return MISSION_MAX_LEVEL,
	/// which is 10.
	/// </summary>
	public static int getMissionWeaponPercent(int nLevel)
	{
		switch(nLevel)
		{
		case 0	:	return MISSION_MAX_LEVEL;
		case 1	:	return 15;
		case 2	:	return 20;
		case 3	:	return 25;
		case 4	:	return 5;
		case 5	:	return MISSION_MAX_LEVEL;
		case 6	:	return 15;
		case 7	:	return 20;
		case 8	:	return 5;
		case 9	:	return MISSION_MAX_LEVEL;
		default	:	return 1;
		}
	}
	/// <summary>
	/// Returns the same values as getMissionWeaponPercent for every level.
	/// </summary>
	public static int getMissionRingPercent(int nLevel)
	{
		switch(nLevel)
		{
		case 0	:	return MISSION_MAX_LEVEL;
		case 1	:	return 15;
		case 2	:	return 20;
		case 3	:	return 25;
		case 4	:	return 5;
		case 5	:	return MISSION_MAX_LEVEL;
		case 6	:	return 15;
		case 7	:	return 20;
		case 8	:	return 5;
		case 9	:	return MISSION_MAX_LEVEL;
		default	:	return 1;
		}
	}
	//--------------------------------------------------------------------
	public static bool	gSuperCritical				= false;
	/// <summary>
	/// Result flags set by the damage methods: each call resets its flag and sets it only when that
	/// case fires, so callers must read it right after the call and before the next one.
	/// </summary>
	public static bool	gCriticalDamage				= false;
	public static bool	gTeamCritical				= false;
	//--------------------------------------------------------------------
	public static long getHeroArrowPush(bool nOther)
	{
		// Base push comes from the first WING weapon of the chosen side; the PUSH ring value is
		// added on top.
		long pField		= DEF_Balancing_Weapon.STATE_PUSH(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.WING)[0], nOther);
		int pRingSet	= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.PUSH, nOther);
		if(pRingSet > 0)
			pField	+= pRingSet;
		//------------------------
		// 강화 반지 발동
		pRingSet	= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.X2_PUSH, nOther);
		// The roll is 0–9999 reduced to 0–999, so the X2_PUSH ring value is a chance per 1000: a
		// value of 50 doubles the push 5% of the time.
		if(pRingSet > 0 && UnityEngine.Random.Range(0, 10000) % 1000 < pRingSet)
			pField		*= 2;
		//------------------------
		return pField;
	}
	/// <summary>
	/// The nIsHereNO1/4/9 arguments switch on buffs from heroes 0, 3 and 8 (one-based 1, 4, 9);
	/// nAttackIsOther chooses which side's gear, rings and heroes are read.
	/// </summary>
	public static long getHeroArrowDamage(bool nSkill, 
		int nIsHereNO1, int nIsHereNO4, int nIsHereNO9, bool nAttackIsOther = false)
	{
		// Steps run in a fixed order: multipliers on base attack first, then flat critical and
		// skill additions, then the super-critical ×1.5 on the total.
		long pField		= DEF_Balancing_Weapon.STATE_ATT(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0], nAttackIsOther);
		// Add the owned-weapon bonus as a percent: base 1000 with a bonus of 25 becomes 1250.
		pField			+= (long)(pField * DEF_Balancing_Weapon.BonusHaveWeaponTotal(DEF_Balancing_Weapon.WEAPON.ARROW) / 100.0f);
		//------------------------
		if(page_stage.gModeMissionDungeon)
			pField			= (long)(pField * 0.1f);
		//------------------------
		if( nIsHereNO1 > 0 )
			if( DEF_Balancing_Hero.getHero(0, nAttackIsOther).STAR >= 3 )
				pField			= (long)(pField * 1.1f);
		// Hero 3 gives ×1.2 at five stars or more, ×1.1 at two to four, and nothing below two;
		// each float multiply is truncated back to long.
		if( nIsHereNO4 > 0 )
			if( DEF_Balancing_Hero.getHero(3, nAttackIsOther).STAR >= 5 )
				pField			= (long)(pField * 1.2f);
			else if( DEF_Balancing_Hero.getHero(3, nAttackIsOther).STAR >= 2 )
				pField			= (long)(pField * 1.1f);
		// Hero 8's arrow buff needs one star; like the others it multiplies the value already
		// built.
		if( nIsHereNO9 > 0 )
			if( DEF_Balancing_Hero.getHero(8, nAttackIsOther).STAR >= 1 )
				pField			= (long)(pField * 1.1f);
		//------------------------
		pField			= DEF_Balancing_Weapon.SetHeroState(RootGlobal.LABEL.STATE_ATT, pField, nAttackIsOther);
		// 링도 전용 증폭 --------
		int pRingSet	= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.ATT, nAttackIsOther);
		// Ring values are per mille: 1000 with ring 150 becomes 1000 × 1150 / 1000 = 1150.
		if(pRingSet > 0)
		{
			pField	*= (pRingSet + 1000);
			pField	/= 1000;
		}
		//------------------------
		long pLuck		= DEF_Balancing_Weapon.STATE_LUCK(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0], nAttackIsOther);
		// 강화 헬멧 발동
		pLuck			= DEF_Balancing_Weapon.SetHeroState(RootGlobal.LABEL.STATE_LUCK, pLuck, nAttackIsOther);
		// 링도 전용 증폭 --------
		pRingSet	= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.LUCK, nAttackIsOther);
		// Each point of LUCK ring adds 10 to luck, which is measured out of 10000.
		if(pRingSet > 0)
			pLuck	+= (pRingSet * 10);
		//------------------------
		gCriticalDamage	= false;
		// Roll 0–99999 reduced to 0–9999; luck 2500 makes a critical 25% of the time because the
		// test is luck greater than the roll.
		int pRand		= Random.Range(0, 100000) % 10000;
		if( pLuck > pRand )
		{
			// 무기 - 헬멧
			long pCrtDamage			= DEF_Balancing_Weapon.STATE_CRT(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0], nAttackIsOther);
			// Critical damage is a flat amount from the first HELMET weapon plus its owned-weapon
			// percent bonus, added to the damage rather than multiplying it.
			pCrtDamage				+= (long)(pCrtDamage * DEF_Balancing_Weapon.BonusHaveWeaponTotal(DEF_Balancing_Weapon.WEAPON.HELMET) / 100.0f);
			pCrtDamage				= DEF_Balancing_Weapon.SetHeroState(RootGlobal.LABEL.STATE_CRT, pCrtDamage, nAttackIsOther);
			// 링도 전용 증폭 --------
			pRingSet				= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.CRT, nAttackIsOther);
			if(pRingSet > 0)
			{
				pCrtDamage			*= (pRingSet + 1000);
				pCrtDamage			/= 1000;
			}
			pField	+= pCrtDamage;
			//------------------------
			// 강화 반지 발동
			pRingSet	= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.RECOVER_CRT, nAttackIsOther);
			// 20% chance (roll 0–999 reduced to 0–99, below 20); the ring value only sets how much
			// is healed.
			if(pRingSet > 0 && UnityEngine.Random.Range(0, 1000) % 100 < 20)
			{
				long pMP						= DEF_Balancing_Weapon.HP_MAX(nAttackIsOther);
				// Heal is HP_MAX times the ring value per mille: 5000 max HP with ring 100 heals
				// 500, capped at the max.
				long pUp						= (pMP * pRingSet / 1000);
				// This heals the attacking side.
				RecoverHeroHP(pUp, pMP, nAttackIsOther);
			}
			//------------------------
			gCriticalDamage	= true;
		}
		//------------------------
		// 스킬
		if( nSkill )
		{
			// 무기 - 신발
			long pSkillDamage				= DEF_Balancing_Weapon.STATE_SKILL(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.SHOES)[0], nAttackIsOther);
			// Skill damage from the first SHOES weapon is scaled by hero state and the SKILL ring,
			// then added flat.
			pSkillDamage					= DEF_Balancing_Weapon.SetHeroState(RootGlobal.LABEL.STATE_SKILL, pSkillDamage, nAttackIsOther);
			// 링도 전용 증폭 --------
			pRingSet						= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.SKILL, nAttackIsOther);
			if(pRingSet > 0)
			{
				pSkillDamage				*= (pRingSet + 1000);
				pSkillDamage				/= 1000;
			}
			// 스킬 데미지 증가
			pField	+= pSkillDamage;
		}
		//------------------------
		gSuperCritical	= false;
		// SUPERCRT ring value is a chance per 1000 on a roll reduced to 0–999; a value of 0 never
		// fires.
		pRingSet		= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.SUPERCRT, nAttackIsOther);
		if(pRingSet > UnityEngine.Random.Range(0, 100000) % 1000)
		{
			gSuperCritical	= true;
			// Integer ×1.5 on the full total: 1001 becomes 150150 / 100 = 1501.
			pField			*= 150;
			pField			/= 100;
		}
		//------------------------
		return pField;
	}
	/// <summary>
	/// Despite the name, this raises HP, not MP: with chance equal to the RECOVER_KILL ring value
	/// per 1000, the side gets 10% of its HP_MAX, for example +500 of 5000.
	/// </summary>
	public static void RingRecoveryMP(bool nOther = false)
	{
		int pRingSet			= DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.RECOVER_KILL, nOther);
		if(pRingSet > 0 && Random.Range(0, 10000) % 1000 < pRingSet)
		{
			long pMP						= DEF_Balancing_Weapon.HP_MAX(nOther);
			long pUp						= (pMP * 10 / 100);
			RecoverHeroHP(pUp, pMP, nOther);
		}
	}
	// Raises the HP field of the given side by nUp, capped at nMax.
	static void RecoverHeroHP(long nUp, long nMax, bool nOther)
	{
		// The other side's flag selects which static HP field changes; each side's value is capped
		// separately at the given maximum.
		if(nOther)
		{
			HERO_HP_OTHER				+= nUp;
			HERO_HP_OTHER				= HERO_HP_OTHER > nMax ? nMax : HERO_HP_OTHER;
		}
		else
		{
			HERO_HP						+= nUp;
			HERO_HP						= HERO_HP > nMax ? nMax : HERO_HP;
		}
	}
	/// <summary>
	/// Adds the side's MP_REFILL and caps at MP_MAX, only when the call is not a skill; a skill
	/// returns the MP unchanged.
	/// </summary>
	public static long HeroMPPlus(bool nSkill, long nHeroMP, bool nOther = false)
	{
		long pHeroMP			= nHeroMP;
		if(!nSkill)
		{
			pHeroMP		+= DEF_Balancing_Weapon.MP_REFILL(nOther);
			pHeroMP		= pHeroMP > DEF_Balancing_Weapon.MP_MAX(nOther) ? DEF_Balancing_Weapon.MP_MAX(nOther) : pHeroMP;
		}
		return pHeroMP;
	}
	//--------------------------------------------------------------------
	// 공격력 증폭 기본값
	public static long getHeroTeamDamage(int nAttackHero, float nMulti, bool nReflact,
		int nAttackBuffHeroNO6, int nAttackBuffHeroNO18, int nAttackBuffHeroNO19,
		int nAttackBuffHeroNO21, int nAttackBuffHeroNO23, int nAttackerHero19DieCount, 
		bool nAttackerIsOther = false)
	{
		// Base attack of the attacking hero for the chosen side; every later step scales or adds
		// to this value, in order.
		long pField		= DEF_Balancing_Hero.ATTACK(nAttackHero, 0, 0, 0, nAttackerIsOther);
		// The ×1.2 applies only while the pet skill end time is later than server time and the
		// stage is not the mission dungeon.
		if(DEF.gSkill_4_Pet > DEF.gServerTime &&
			!page_stage.gModeMissionDungeon)
			pField			= (long)(pField * 1.2f);
		// The caller's multiplier scales the damage before any hero buff.
		pField			= (long)(pField * nMulti);
		//------------------------
		if( nAttackerHero19DieCount > 0 )
		{
			// Each death counted for hero 18 (one-based 19) adds 5%: 4 deaths give ×1.2 for
			// warriors at one star, or for archers at two stars; HeroJob gives one job, so at most
			// one of the two applies.
			if( DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.WARRIOR &&
				DEF_Balancing_Hero.getHero(18, nAttackerIsOther).STAR >= 1 )
				pField			= (long)(pField * (1.0f + (nAttackerHero19DieCount * 0.05f)));
			if( DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.ARCHER &&
				DEF_Balancing_Hero.getHero(18, nAttackerIsOther).STAR >= 2 )
				pField			= (long)(pField * (1.0f + (nAttackerHero19DieCount * 0.05f)));
		}
		//------------------------
		if( nAttackHero == 13 )
		{
			// Hero 13's reflected damage is cut to 40%, 20% or 10% by star level.
			if( nReflact )
			{
				if( DEF_Balancing_Hero.getHero(nAttackHero, nAttackerIsOther).STAR >= 4 )
					pField			= (long)(pField * 0.4f);
				else if( DEF_Balancing_Hero.getHero(nAttackHero, nAttackerIsOther).STAR >= 2 )
					pField			= (long)(pField * 0.2f);
				else
					pField			= (long)(pField * 0.1f);
			}
		}
		//------------------------
		if( nAttackBuffHeroNO6 > 0 )
			if( DEF_Balancing_Hero.getHero(5, nAttackerIsOther).STAR >= 5 )
				pField			= (long)(pField * 1.1f);
		//------------------------
		if( nAttackBuffHeroNO18 > 0 )
		{
			// The three hero 17 checks are independent, so they stack: a warrior attacker with
			// hero 17 at four stars gets ×1.3 twice, about ×1.69.
			if( DEF_Balancing_Hero.getHero(17, nAttackerIsOther).STAR >= 1 &&
				DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.WARRIOR )
				pField			= (long)(pField * 1.3f);
			if( DEF_Balancing_Hero.getHero(17, nAttackerIsOther).STAR >= 2 &&
				DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.ARCHER )
				pField			= (long)(pField * 1.3f);
			if( DEF_Balancing_Hero.getHero(17, nAttackerIsOther).STAR >= 4 )
				pField			= (long)(pField * 1.3f);
		}
		//------------------------
		if( nAttackBuffHeroNO21 > 0 )
		{
			// Hero 20 (one-based 21) doubles warrior damage only at four stars or more.
			int nHero		= 20;
			if( DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.WARRIOR )
			{
				if( DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 4 )
					pField			= (long)(pField * 2.0f);
			}
		}
		//------------------------
		if( nAttackBuffHeroNO23 > 0 )
		{
			// Hero 22 gives warriors ×2 at four stars or ×1.5 at two or three.
			int nHero		= 22;
			if( DEF_Balancing_Hero.HeroJob(nAttackHero) == DEF_Balancing_Hero.JOB.WARRIOR )
			{
				if( DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 4 )
					pField			= (long)(pField * 2.0f);
				else if( DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 2 )
					pField			= (long)(pField * 1.5f);
			}
		}
		//------------------------
		if( nAttackHero == 18 && nAttackBuffHeroNO19 >= DEF_Balancing_Hero.MAX_COUNT(18, nAttackerIsOther))
			pField	*= 2;
		//------------------------
		gTeamCritical	= false;
		// Roll 0–9999 against the hero's critical rate in units of 1/10000; on a hit the hero's
		// flat critical damage is added.
		if(Random.Range(0, 100000) % 10000 < DEF_Balancing_Hero.CRITICAL_RATE(nAttackHero, nAttackerIsOther))
		{
			gTeamCritical	= true;
			pField		+= DEF_Balancing_Hero.CRITICAL(nAttackHero, 0, 0, 0, nAttackerIsOther);
		}
		return pField;
	}
	/// <summary>
	/// Defender-side reduction; the nDefenBufHeroNO* arguments switch on buffs from heroes 8, 9, 17
	/// and 20 of the defending side.
	/// </summary>
	public static long getHeroTeamDamageReduce(long nDamage, int nAttackHero, int nDamagedHero,
		int nDefenBufHeroNO9, int nDefenBufHeroNO10, int nDefenBufHeroNO18, int nDefenBufHeroNO21,
		bool nDefenderIsOther)
	{
		// The 0.9 and 0.8 cuts for heroes 8, 9 and 17 are computed from the original nDamage, so a
		// later matching branch replaces an earlier one instead of compounding it; the zeroing and
		// halving steps use the running value.
		long pField		= nDamage;
		//------------------------
		if( nDefenBufHeroNO9 > 0 )
			if( DEF_Balancing_Hero.getHero(8, nDefenderIsOther).STAR >= 5 )
				pField			= (long)(nDamage * 0.9f);
		//------------------------
		if( nDefenBufHeroNO10 > 0 )
			if( DEF_Balancing_Hero.getHero(9, nDefenderIsOther).STAR >= 1 )
				pField			= (long)(nDamage * 0.8f);
			else
				pField			= (long)(nDamage * 0.9f);
		//------------------------
		if( nDefenBufHeroNO18 > 0 )
		{
			// Hero 17 at three stars sets 90% of the original damage; at five stars there is also
			// a 0.5% chance (roll 0–999 below 5) to zero it.
			if( DEF_Balancing_Hero.getHero(17, nDefenderIsOther).STAR >= 3 )
				pField			= (long)(nDamage * 0.9f);
			// The else under the hero 9 check binds to the inner star test, so any NO10 buff gives
			// ×0.8 at one star and ×0.9 otherwise.
			if( DEF_Balancing_Hero.getHero(17, nDefenderIsOther).STAR >= 5 &&
				Random.Range(0, 1000) < 5 )
				pField			= (long)(pField * 0.0f);
		}
		//------------------------
		if( nDefenBufHeroNO21 > 0 )
		{
			int nHero		= 20;
			DEF_Balancing_Hero.JOB pJob = DEF_Balancing_Hero.HeroJob(nAttackHero);
			// Negative attacker codes map by offset from -100: -100 is archer, -99 magic, -98 and
			// -97 warrior; any other negative keeps the job from HeroJob.
			if(nAttackHero < 0)
			{
				int sa	= 100 + nAttackHero;
				if(sa == 0)
					pJob = DEF_Balancing_Hero.JOB.ARCHER;
				else if(sa == 1)
					pJob = DEF_Balancing_Hero.JOB.MAGIC;
				else if(sa == 2)
					pJob = DEF_Balancing_Hero.JOB.WARRIOR;
				else if(sa == 3)
					pJob = DEF_Balancing_Hero.JOB.WARRIOR;
			}		
			if( pJob == DEF_Balancing_Hero.JOB.ARCHER )
			{
				// Chance per 1000 to block an archer hit: 300 at two stars, 200 at one, 100 at
				// zero, so 30%, 20% or 10%.
				int rate	= 0;
				if( DEF_Balancing_Hero.getHero(nHero, nDefenderIsOther).STAR >= 2 )
				{
					rate = 200 + 100;
				}
				else if( DEF_Balancing_Hero.getHero(nHero, nDefenderIsOther).STAR >= 1 )
				{
					rate = 200;
				}
				else if( DEF_Balancing_Hero.getHero(nHero, nDefenderIsOther).STAR >= 0 )
				{
					rate = 100;
				}
				if( Random.Range(0, 1000) < rate )
					pField			= (long)(pField * 0.0f);
			}
			// A warrior defender halves the remaining damage when hero 20 has five stars; this
			// applies after any archer block.
			if( DEF_Balancing_Hero.HeroJob(nDamagedHero) == DEF_Balancing_Hero.JOB.WARRIOR )
			{
				nHero		= 20;
				if( DEF_Balancing_Hero.getHero(nHero, nDefenderIsOther).STAR >= 5 )
					pField			= (long)(pField * 0.5f);
			}
		}
		//------------------------
		return pField;
	}
	//--------------------------------------------------------------------
	public static void Effect_At_StartCrush(HeroTeamSpine nDamagedHero,
		GameObject nAttackObject)
	{
		// Reacts when an attacker first hits a hero-team unit; the branch depends on which hero
		// was hit, and the attacker's unit is the one affected.
		InterfaceFightUnit pTargetUnit	= nAttackObject.GetComponent<InterfaceFightUnit>();
		//------------------------
		if(nDamagedHero.HERO == 8)					// 기사 무사의 백업병으로서 밀어냄
		{
			int pPush			= DEF_Balancing_Hero.PUSH(nDamagedHero.HERO, nDamagedHero.Other());
			// Hero 8's push doubles with 10% chance at four stars, and is applied only when the
			// attacker is a warrior.
			if( DEF_Balancing_Hero.getHero(8, nDamagedHero.Other()).STAR >= 4 &&
				Random.Range(0, 100) < 10)
				pPush	*= 2;
			if( pTargetUnit.IsJob(DEF_Balancing_Hero.JOB.WARRIOR) )
				pTargetUnit.PushBack(pPush);
		}
		else if(nDamagedHero.HERO == 5)				// 수호천사가 복수의천사로 소환됨
		{
			// Hero 5 at two stars removes a warrior attacker with a 1-in-1000 chance.
			if( DEF_Balancing_Hero.getHero(5, nDamagedHero.Other()).STAR >= 2 )
				if( Random.Range(0, 1000) < 1 )
					if( pTargetUnit.IsJob(DEF_Balancing_Hero.JOB.WARRIOR) )
						pTargetUnit.Remove(true);
		}
		else if(nDamagedHero.HERO == 13)			// 닌자 닌자의 분신술
			nDamagedHero.Hero14_Skill();
		else if(nDamagedHero.HERO == 21)			// 근접 따라잡기
			if( pTargetUnit.IsJob(DEF_Balancing_Hero.JOB.ARCHER) &&
				DEF_Balancing_Hero.getHero(21, nDamagedHero.Other()).STAR >= 5 )
				pTargetUnit.Effect_Stop_Start(1);
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static void CrashTeamArrow(HeroTeamArrow nAttackHeroTeamArrow,
		GameObject nDamageObject)
	{
		// Resolves an arrow hitting a unit: it may skip the hit, then removes the arrow and
		// applies the hero's damage type.
		InterfaceFightUnit pTarget			= nDamageObject.GetComponent<InterfaceFightUnit>();
		//--------------------------------------------------------------------
		if(nAttackHeroTeamArrow.Hero == 16)		// 마녀의 눈
		{
			bool pFindMage					= true;
			// Hero 16 at three stars targets mages first: while a mage is in the field, a hit on
			// anything but a mage returns early and the arrow is not removed.
			if( DEF_Balancing_Hero.getHero(nAttackHeroTeamArrow.Hero, nAttackHeroTeamArrow.Other()).STAR >= 3 &&
				pTarget.FindHeroJobInField(DEF_Balancing_Hero.JOB.MAGIC) )
			{
				// Without that mage rule, an archer in the field means only archers take the hit;
				// otherwise any target is hit.
				pFindMage					= false;
				if( !pTarget.IsJob(DEF_Balancing_Hero.JOB.MAGIC) )
					return;
			}
			// 별 3개 이상에서 마법사가 존재하면 먼저 마법사 그다음 궁수
			if( pFindMage && pTarget.FindHeroJobInField(DEF_Balancing_Hero.JOB.ARCHER) && !pTarget.IsJob(DEF_Balancing_Hero.JOB.ARCHER) )
				return;
		}
		//--------------------------------------------------------------------
		bool pSkill							= false;
		// Hero 13's skill flag is read before Remove() is called.
		if(nAttackHeroTeamArrow.Hero == 13)		// 닌자의 분신
			pSkill							= nAttackHeroTeamArrow.IsSkill;
		// Remove() returns the hero index that selects the damage type below.
		int pHeroIndex						= nAttackHeroTeamArrow.Remove();
		//--------------------------------------------------------------------
		if(pHeroIndex == 4)
		{
			// Area damage around the target; the second argument is 100 at three stars or 50
			// otherwise.
			if( DEF_Balancing_Hero.getHero(4, nAttackHeroTeamArrow.Other()).STAR >= 3 )
				pTarget.DamageNearByTarget(pHeroIndex, 100);
			else
				pTarget.DamageNearByTarget(pHeroIndex, 50);
		}
		else if(pHeroIndex == 11)	// 버서커 스킬이 다르다
		{
			if( DEF_Balancing_Hero.getHero(11, nAttackHeroTeamArrow.Other()).STAR >= 1 )
				pTarget.DamageNearByTarget(pHeroIndex, 60);
			else
				pTarget.DamageNearByTarget(pHeroIndex, 30);
		}
		else if(pHeroIndex == 13)	// 닌자의 분신
			pTarget.DamageByTeamArrow(pHeroIndex, 1.0f, pSkill);
		else if(pHeroIndex == 14)	// 위저드의 피의 제물
		{
			// Hero 14 at five stars removes the target outright 5% of the time; otherwise it deals
			// normal arrow damage.
			if( DEF_Balancing_Hero.getHero(pHeroIndex, nAttackHeroTeamArrow.Other()).STAR >= 5 &&
				Random.Range(0, 100) < 5 )
				pTarget.Remove(true);
			else
				pTarget.DamageByTeamArrow(pHeroIndex, 1.0f, false);
		}
		else if(pHeroIndex == 15)	// 워Lock의 도발
		{
			if( DEF_Balancing_Hero.getHero(pHeroIndex, nAttackHeroTeamArrow.Other()).STAR >= 4 )
				pTarget.DamageNearByTarget(pHeroIndex, 40);
			else 
				pTarget.DamageNearByTarget(pHeroIndex, 20);
		}
		else
			pTarget.DamageByTeamArrow(pHeroIndex, 1.0f, false);
	}
	//--------------------------------------------------------------------
	public static long gerHeroTeamReducePush(long nPush,
		int nDamagedHero, int nDamagedHeroCountofHero19)
	{
		// Push against a defender hero is cancelled with 50% chance while any hero 19 is counted;
		// other jobs keep the full push.
		long pPush				= nPush;
		if( nDamagedHeroCountofHero19 > 0 &&
			DEF_Balancing_Hero.HeroJob(nDamagedHero) == DEF_Balancing_Hero.JOB.DEFENDER &&
			Random.Range(0, 100) < 50 )
			pPush				= 0;
		return pPush;
	}
	//--------------------------------------------------------------------
	public static int Effect_Hero8(int nTimer, SkeletonAnimation nSpine, GameObject nEffect, GameObject nCrash1, GameObject nCrash2, 
		bool nOther = false)
	{
		// Frame counter: 0 means idle, and the caller starts the effect with a positive value and
		// feeds back the return value each frame.
		int oTimer			= nTimer;
		if(oTimer > 0)
		{
			// End frame is 100, or 150 when hero 7 has three stars.
			int nStop		= 100;

			if(DEF_Balancing_Hero.getHero(7, nOther).STAR >= 3)
				nStop		= 150;
			oTimer++;
			// Starting at 1, the 19th call reaches 20 and freezes the animation; it resumes on the
			// call that passes the end frame, such as 101, and returns 0.
			if(oTimer == 20)
			{
				nSpine.state.TimeScale		= 0;
				nEffect.gameObject.SetActive(true);
				nCrash1.gameObject.SetActive(false);
				nCrash2.gameObject.SetActive(false);
			}
			else if(oTimer > nStop)
			{
				oTimer						= 0;
				nSpine.state.TimeScale		= 1.0f;
				nEffect.gameObject.SetActive(false);
				nCrash1.gameObject.SetActive(true);
				nCrash2.gameObject.SetActive(true);
			}
			return oTimer;
		}
		return oTimer;
	}
	/// <summary>
	/// Seconds timer counting up by Time.deltaTime while positive; after more than 3 s it restores
	/// animation speed, hides the effect, shows both crash objects, and returns 0.
	/// </summary>
	public static float Effect_IceOn(float nTimer, 
		SkeletonAnimation nSpine, GameObject nEffect, GameObject nCrash1, GameObject nCrash2)
	{
		float oTimer		= nTimer;
		if(oTimer > 0.0f)
		{
			oTimer			+= Time.deltaTime;
			if(oTimer > 3.0f)
			{
				oTimer				= 0.0f;
				nSpine.state.TimeScale		= 1.0f;
				nEffect.gameObject.SetActive(false);
				nCrash1.gameObject.SetActive(true);
				nCrash2.gameObject.SetActive(true);
			}
		}
		return oTimer;
	}
	/// <summary>
	/// Countdown in seconds while positive: it keeps the animation frozen unless "head" is playing,
	/// and at zero plays "head" once at normal speed.
	/// </summary>
	public static float Effect_Stop(float nTimer,
		SkeletonAnimation nSpine)
	{
		float oTimer		= nTimer;
		if(oTimer > 0.0f)
		{
			// This check leaves the "head" animation running.
			if(nSpine.AnimationName != "head")
				nSpine.state.TimeScale		= 0.0f;
			oTimer			-= Time.deltaTime;
			if(oTimer <= 0.0f)
			{
				oTimer				= 0.0f;
				nSpine.state.SetAnimation(0, "head", false);
				nSpine.state.TimeScale		= 1.0f;
			}
		}
		return oTimer;
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static int EffectMagicHero8(GameObject nUnit, HeroTeamSpine nHeroTeam = null, bool nAttackerIsOther = false)
	{
		// Return value is 1 when the extra effect fires and 0 otherwise; damage is dealt either
		// way.
		int pCount			= 0;
		float pPow			= 1.0f;

		// Roll 0–99 against 20%, or 50% when hero 7 has one star.
		int pResult			= UnityEngine.Random.Range(0, 1000) % 100;
		int pChunrate		= 20;
		if(DEF_Balancing_Hero.getHero(7, nAttackerIsOther).STAR >= 1)
			pChunrate		+= 30;
		// On success, two stars also double the arrow power passed to the damage call.
		if(pResult < pChunrate)
		{
			pCount				= 1;
			if(DEF_Balancing_Hero.getHero(7, nAttackerIsOther).STAR >= 2)
				pPow				= 2.0f;
		}
		nUnit.GetComponent<InterfaceFightUnit>().DamageByTeamArrow(7, pPow, false);
		return pCount;
	}
	//--------------------------------------------------------------------
	public static long EffectKillNow(int nAttackHero, int nDamagedHero, long nHP, bool nAttakerIsOther = false)
	{
		// Returns the HP unchanged, or 0 when an instant kill fires.
		long oHP			= nHP;

		// Heroes 10 and 11 at two stars kill with a 5% chance.
		if( nAttackHero == 10 )
		{
			if( DEF_Balancing_Hero.getHero(nAttackHero, nAttakerIsOther).STAR >= 2 &&
				Random.Range(0, 1000) % 100 < 5 )
				oHP		= 0;
		}
		else if( nAttackHero == 11 )
		{
			if( DEF_Balancing_Hero.getHero(nAttackHero, nAttakerIsOther).STAR >= 2 &&
				Random.Range(0, 1000) % 100 < 5 )
				oHP		= 0;
		}
		else if( nAttackHero == 20 )
		{
			// Hero 20 kills defenders 10% of the time at three stars; negative target codes are
			// never counted as defenders here.
			if( nDamagedHero >= 0 && 
				DEF_Balancing_Hero.HeroJob(nDamagedHero) == DEF_Balancing_Hero.JOB.DEFENDER &&
				DEF_Balancing_Hero.getHero(nAttackHero, nAttakerIsOther).STAR >= 3 &&
				Random.Range(0, 1000) % 100 < 10 )
				oHP		= 0;
		}
		return oHP;
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static int EffectGetEnergy_AfterAttack(int nHero, bool nAttackerIsOther = false)
	{
		// Returns 50 energy for heroes 10 or 11 at three stars or more, and 0 otherwise; for hero
		// 10 the two star tests together amount to three stars.
		int oEnergy			= 0;
		if(nHero == 10)
		{
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 2 &&
				DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 3 )
				oEnergy			= 50;
		}
		else if(nHero == 11)
		{
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerIsOther).STAR >= 3 )
				oEnergy			= 50;
		}
		return oEnergy;
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static int EffectStop_AfterAttack(int nAttackHero, int nDamagedHero, bool nAttakerIsOther = false)
	{
		// Returns a stop value for the target, and 0 when no stop applies.
		int oStop			= 0;

		if( nAttackHero == 11 )
		{
			// One roll 0–99 for hero 11: 20% at exactly four stars, 50% at five or more, no stop
			// below four.
			int	rnd					= UnityEngine.Random.Range(0, 1000) % 100;
			if( DEF_Balancing_Hero.getHero(nAttackHero, nAttakerIsOther).STAR == 4 )
			{
				if( rnd < 20 )
					oStop			= 1;
			}
			else if( DEF_Balancing_Hero.getHero(nAttackHero, nAttakerIsOther).STAR >= 5 )
			{
				if( rnd < 50 )
					oStop			= 1;
			}
		}
		else if( nAttackHero == 14 )
		{
			// Hero 14 stops with value 3 with 50% chance, always at four stars.
			int chun				= 50;
			if(DEF_Balancing_Hero.getHero(14, nAttakerIsOther).STAR >= 4)
				chun				= 100;
			if( UnityEngine.Random.Range(0, 100) < chun )
				oStop			= 3;
		}
		else if( nAttackHero == 15 )
		{
			// Hero 15 has a 40% chance, 80% at two stars; the stop is 4 at five stars, otherwise
			// 2.
			int chun					= 40;
			if(DEF_Balancing_Hero.getHero(15, nAttakerIsOther).STAR >= 2)
				chun						= 80;
			if( UnityEngine.Random.Range(0, 100) < chun )
			{
				if( DEF_Balancing_Hero.getHero(15, nAttakerIsOther).STAR >= 5 )
					oStop			= 4;
				else
					oStop			= 2;
			}
		}
		else if( nAttackHero == 19 )
		{
			// Hero 19's chance is 10%, 20% or 30% for one, two or three stars, and 0 with no
			// stars.
			int chun					= 0;
			if( DEF_Balancing_Hero.getHero(19, nAttakerIsOther).STAR >= 3 )
				chun						= 30;
			else if( DEF_Balancing_Hero.getHero(19, nAttakerIsOther).STAR >= 2 )
				chun						= 20;
			else if( DEF_Balancing_Hero.getHero(19, nAttakerIsOther).STAR >= 1 )
				chun						= 10;
			if( UnityEngine.Random.Range(0, 100) < chun )
			{
				bool pisArcher		= false;
				// Here a negative target code is negated, and only -1 counts as an archer; hero
				// targets use HeroJob.
				if( nDamagedHero < 0 )
				{
					int s			= -1 * nDamagedHero;
					if( s == 1)
						pisArcher	= true;
				}
				else if( DEF_Balancing_Hero.HeroJob(nDamagedHero) == DEF_Balancing_Hero.JOB.ARCHER )
					pisArcher	= true;
				if( pisArcher )
				{
					if( DEF_Balancing_Hero.getHero(19, nAttakerIsOther).STAR >= 4 )
						oStop			= 2;
					else 
						oStop			= 1;
				}
			}
		}
		return oStop;
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static int getCreateHeroTeamCount(int nHero, bool nOther)
	{
		// Hero 6 spawns 2, and with 15% chance 3, 4 or 5 for one, two or three stars; heroes 4, 8
		// and 23 at two stars, and hero 10 at five, spawn 2 with 10% chance; all others spawn 1.
		int pCount			= 1;
		if( nHero == 6 )
		{
			pCount			= 2;
			if( Random.Range(0, 100) < 15 )
			{
				if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 3 )
					pCount			= 5;
				else if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 2 )
					pCount			= 4;
				else if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 1 )
					pCount			= 3;
			}
		}
		else if( nHero == 4 )
		{
			if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 2 && 
				Random.Range(0, 100) < 10 )
				pCount			= 2;
		}
		else if( nHero == 8 )
		{
			if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 2 && 
				Random.Range(0, 100) < 10 )
				pCount			= 2;
		}
		else if( nHero == 10 )
		{
			if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 5 &&
				Random.Range(0, 100) < 10 )
				pCount			= 2;
		}
		else if( nHero == 23 )
		{
			if( DEF_Balancing_Hero.getHero(nHero, nOther).STAR >= 2 &&
				Random.Range(0, 100) < 10 )
				pCount			= 2;
		}
		return pCount;
	}
	//--------------------------------------------------------------------
	public static void Effect_CallHero(int nHero, GameObject nStage, bool nAttackerOther)
	{
		// Hero 9's effects stack by star: two stars cut all enemy HP to 90%, three add a kill with
		// value 10, and four add a stop of 1.
		if(nHero == 9)						// 광전사
		{
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 2 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterAllHPDown(0.9f, nAttackerOther);
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 3 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterOneKill(10, nAttackerOther);
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 4 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterAllStop(1, nAttackerOther);
		}
		else if(nHero == 14)				// 워락
		{
			// Hero 14 at two stars gives 300 energy with a 10% chance; the second argument is
			// always false here.
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 2 &&
				UnityEngine.Random.Range(0, 100) < 10 )
				nStage.GetComponent<InterfaceFightStage>().GetEnergy(300, false);
		}
		else if(nHero == 22)				// 사신
		{
			// Hero 22 cuts defender HP to 50%, 70% or 90% at five, three or one star, using only
			// the highest tier reached.
			if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 5 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterDefenderHPDown(0.5f, nAttackerOther);
			else if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 3 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterDefenderHPDown(0.7f, nAttackerOther);
			else if( DEF_Balancing_Hero.getHero(nHero, nAttackerOther).STAR >= 1 )
				nStage.GetComponent<InterfaceFightStage>().AttackMonsterDefenderHPDown(0.9f, nAttackerOther);
		}
	}
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public static int PercentKillOtherWhenDie(int nRemoveHero, bool nRemoveHeroIsOther)
	{
		bool pIsOther		= nRemoveHeroIsOther;
		// Returns 10 for hero 9 at five stars, 10 for hero 21 at four stars, and 5 for hero 21 at
		// three stars.
		if( nRemoveHero == 9 )
		{
			if(DEF_Balancing_Hero.getHero(nRemoveHero, pIsOther).STAR >= 5)
				return 10;
		}
		else if( nRemoveHero == 21 )
		{
			if(DEF_Balancing_Hero.getHero(nRemoveHero, pIsOther).STAR >= 4)
				return 10;
			else if(DEF_Balancing_Hero.getHero(nRemoveHero, pIsOther).STAR >= 3)
				return 5;
		}
		// Any other hero, or a lower star count, gives 0.
		return 0;
	}
    //--------------------------------------------------------------------
}
