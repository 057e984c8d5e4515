/// <summary>
/// Computes the bonus that cleared hero missions add to a hero's attack or HP, and lists the heroes
/// in each of six mission groups. The attack and HP methods check job-specific clear flags through
/// DEF.getMissionClear and add the percentage from getMissionValue for each cleared flag. They then
/// add the all-hero flags, plus an extra amount when nOther is set, and scale the given stat.
/// GetMissionList fills one shared static array, and GetListMissionMin reads it to find the lowest
/// star among a group's four heroes.
/// </summary>
public class DEF_Balancing_Hero_Mission
{
	/// <summary>
	/// Number of mission groups; the MISSIONn group constants below run from 0 to 5.
	/// </summary>
	public const int COUNT = 6;

	/// <summary>
	/// Group numbers (MISSIONn, 0 to 5) and clear-flag indices (_4STAR, _5STAR, _6STAR, 0 to 17)
	/// are separate ranges. A flag index is group * 3 + (star - 4), so MISSION4 at 5 stars is 3 * 3
	/// + 1 = 10. The attack and HP methods pass these flag indices to DEF.getMissionClear as
	/// literals.
	/// </summary>
	public const int MISSION1_HEROS_WARRIRIOR_ATTACK = 0;

	public const int MISSION1_HEROS_WARRIRIOR_ATTACK_4STAR = 0;

	public const int MISSION1_HEROS_WARRIRIOR_ATTACK_5STAR = 1;

	public const int MISSION1_HEROS_WARRIRIOR_ATTACK_6STAR = 2;

	public const int MISSION2_HEROS_WARRIRIOR_HP = 1;

	public const int MISSION2_HEROS_WARRIRIOR_HP_4STAR = 3;

	public const int MISSION2_HEROS_WARRIRIOR_HP_5STAR = 4;

	public const int MISSION2_HEROS_WARRIRIOR_HP_6STAR = 5;

	public const int MISSION3_HEROS_ARCHER_ATTACK = 2;

	public const int MISSION3_HEROS_ARCHER_ATTACK_4STAR = 6;

	public const int MISSION3_HEROS_ARCHER_ATTACK_5STAR = 7;

	public const int MISSION3_HEROS_ARCHER_ATTACK_6STAR = 8;

	public const int MISSION4_HEROS_ARCHER_HP = 3;

	public const int MISSION4_HEROS_ARCHER_HP_4STAR = 9;

	public const int MISSION4_HEROS_ARCHER_HP_5STAR = 10;

	public const int MISSION4_HEROS_ARCHER_HP_6STAR = 11;

	public const int MISSION5_HEROS_ALL_ATTACK = 4;

	public const int MISSION5_HEROS_ALL_ATTACK_4STAR = 12;

	public const int MISSION5_HEROS_ALL_ATTACK_5STAR = 13;

	public const int MISSION5_HEROS_ALL_ATTACK_6STAR = 14;

	public const int MISSION6_HEROS_ALL_HP = 5;

	public const int MISSION6_HEROS_ALL_HP_4STAR = 15;

	public const int MISSION6_HEROS_ALL_HP_5STAR = 16;

	public const int MISSION6_HEROS_ALL_HP_6STAR = 17;

	/// <summary>
	/// Shared result buffer for GetMissionList; only its first four entries are ever written, and
	/// every caller receives this same array.
	/// </summary>
	public static int[] gList = new int[6];

	/// <summary>
	/// Overwrites gList[0..3] with the four hero numbers for group nList and returns gList itself,
	/// so a later call changes what an earlier caller holds. For nList outside 0 to 5 nothing is
	/// written, and the previous contents (zeros before the first call) come back.
	/// </summary>
	public static int[] GetMissionList(int nList)
	{
		if (nList == 0)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 0;
			DEF_Balancing_Hero_Mission.gList[1] = 3;
			DEF_Balancing_Hero_Mission.gList[2] = 10;
			DEF_Balancing_Hero_Mission.gList[3] = 14;
		}
		else if (nList == 1)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 5;
			DEF_Balancing_Hero_Mission.gList[1] = 7;
			DEF_Balancing_Hero_Mission.gList[2] = 8;
			DEF_Balancing_Hero_Mission.gList[3] = 9;
		}
		else if (nList == 2)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 1;
			DEF_Balancing_Hero_Mission.gList[1] = 4;
			DEF_Balancing_Hero_Mission.gList[2] = 11;
			DEF_Balancing_Hero_Mission.gList[3] = 15;
		}
		else if (nList == 3)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 2;
			DEF_Balancing_Hero_Mission.gList[1] = 6;
			DEF_Balancing_Hero_Mission.gList[2] = 12;
			DEF_Balancing_Hero_Mission.gList[3] = 16;
		}
		else if (nList == 4)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 13;
			DEF_Balancing_Hero_Mission.gList[1] = 17;
			DEF_Balancing_Hero_Mission.gList[2] = 18;
			DEF_Balancing_Hero_Mission.gList[3] = 19;
		}
		else if (nList == 5)
		{
			DEF_Balancing_Hero_Mission.gList[0] = 20;
			DEF_Balancing_Hero_Mission.gList[1] = 21;
			DEF_Balancing_Hero_Mission.gList[2] = 22;
			DEF_Balancing_Hero_Mission.gList[3] = 23;
		}
		return DEF_Balancing_Hero_Mission.gList;
	}

	/// <summary>
	/// Returns the lowest STAR among the four heroes of group nList, looking each one up with
	/// DEF_Balancing_Hero.getHero. The loop starts at index 0, which only compares the seed with
	/// itself, and it refills gList with the same values on every pass.
	/// </summary>
	public static int GetListMissionMin(int nList)
	{
		int tMinStar = DEF_Balancing_Hero.getHero(DEF_Balancing_Hero_Mission.GetMissionList(nList)[0], false).STAR;
		for (int i = 0; i < 4; i++)
		{
			int tStar = DEF_Balancing_Hero.getHero(DEF_Balancing_Hero_Mission.GetMissionList(nList)[i], false).STAR;
			if (tMinStar > tStar)
			{
				tMinStar = tStar;
			}
		}
		return tMinStar;
	}

	/// <summary>
	/// Maps a star step to a percentage: steps 0 to 8 give 10, 20, 30, 50, 70, 100, 150, 200 and
	/// 300. Any other nStar falls through to (nStar + 1) * 10, so 9 gives 100 and -1 gives 0. The
	/// attack and HP methods pass only steps 0, 1 and 2, so each cleared flag adds 10, 20 or 30.
	/// </summary>
	public static int getMissionValue(int nList, int nStar)
	{
		if (nStar == 0)
		{
			return 10;
		}
		if (nStar == 1)
		{
			return 20;
		}
		if (nStar == 2)
		{
			return 30;
		}
		if (nStar == 3)
		{
			return 50;
		}
		if (nStar == 4)
		{
			return 70;
		}
		if (nStar == 5)
		{
			return 100;
		}
		if (nStar == 6)
		{
			return 150;
		}
		if (nStar == 7)
		{
			return 200;
		}
		if (nStar == 8)
		{
			return 300;
		}
		return (nStar + 1) * 10;
	}

	/// <summary>
	/// Returns only the bonus amount, not the new total. Warriors check flags 0-2, archers check
	/// flags 6-8, and every hero checks flags 12-14. Example: a warrior with flags 0, 1 and 12
	/// cleared gets 10 + 20 + 10 = 40 percent, so 500 attack yields 200. Other jobs get only the
	/// all-hero part.
	/// </summary>
	public static long getHeroMissionAttackValue(int nHero, long nNowAttack, bool nOther)
	{
		long tPercent = 0L;
		if (DEF_Balancing_Hero.HeroJob(nHero) == DEF_Balancing_Hero.JOB.WARRIOR)
		{
			int tJobList = 0;
			if (DEF.getMissionClear(0, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 0);
			}
			if (DEF.getMissionClear(1, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 1);
			}
			if (DEF.getMissionClear(2, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 2);
			}
		}
		else if (DEF_Balancing_Hero.HeroJob(nHero) == DEF_Balancing_Hero.JOB.ARCHER)
		{
			int tJobList = 2;
			if (DEF.getMissionClear(6, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 0);
			}
			if (DEF.getMissionClear(7, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 1);
			}
			if (DEF.getMissionClear(8, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 2);
			}
		}
		int tAllList = 4;
		if (DEF.getMissionClear(12, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 0);
		}
		if (DEF.getMissionClear(13, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 1);
		}
		if (DEF.getMissionClear(14, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 2);
		}
		// With nOther set, 15 more percentage points are added. The final division truncates, so 7
		// attack at 15 percent gives 105 / 100 = 1.
		if (nOther)
		{
			tPercent += 15L;
		}
		return nNowAttack * tPercent / 100L;
	}

	/// <summary>
	/// Works like the attack version but with the HP flags: warriors 3-5, archers 9-11 and all
	/// heroes 15-17. It also returns only the bonus amount.
	/// </summary>
	public static long getHeroMissionHPValue(int nHero, long nNowHP, bool nOther)
	{
		long tPercent = 0L;
		if (DEF_Balancing_Hero.HeroJob(nHero) == DEF_Balancing_Hero.JOB.WARRIOR)
		{
			int tJobList = 1;
			if (DEF.getMissionClear(3, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 0);
			}
			if (DEF.getMissionClear(4, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 1);
			}
			if (DEF.getMissionClear(5, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 2);
			}
		}
		else if (DEF_Balancing_Hero.HeroJob(nHero) == DEF_Balancing_Hero.JOB.ARCHER)
		{
			int tJobList = 3;
			if (DEF.getMissionClear(9, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 0);
			}
			if (DEF.getMissionClear(10, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 1);
			}
			if (DEF.getMissionClear(11, nOther) > 0)
			{
				tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tJobList, 2);
			}
		}
		int tAllList = 5;
		if (DEF.getMissionClear(15, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 0);
		}
		if (DEF.getMissionClear(16, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 1);
		}
		if (DEF.getMissionClear(17, nOther) > 0)
		{
			tPercent += DEF_Balancing_Hero_Mission.getMissionValue(tAllList, 2);
		}
		// With nOther set, 20 more percentage points are added, as in the attack bonus.
		// Example: 100 HP with 60% gives 100 * 80 / 100 = 80.
		if (nOther)
		{
			tPercent += 20L;
		}
		return nNowHP * tPercent / 100L;
	}
}
