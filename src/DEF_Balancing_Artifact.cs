using System.Text;
using UnityEngine;

/// <summary>
/// Artifact rules. An artifact is one packed number, level * 100000 + price * 10000 +
/// (grade + 1) * 1000 + index. The grade is stored 1-based like the ring codes, so the shop's seed
/// 1000 is artifact 0 of grade 0 at level 0, paid in points (price 0), and -1 marks an empty slot.
/// The 24 artifacts of RootGlobal.ARTIFACT_NAME come in six groups of four (melee, ranged and all
/// heroes' attack, then the same for HP); index % 4 + 3 is the star count a hero needs.
/// </summary>
public static class DEF_Balancing_Artifact
{
	public const int COUNT = 24;

	/// <summary>
	/// Shop chance of grades 0..5, per thousand.
	/// </summary>
	static int[] GRADE_RATE = { 500, 300, 130, 50, 15, 5 };

	static StringBuilder m_TempStr = new StringBuilder();

	public static int GetInfoIndex(long nCode)
	{
		return (int)(nCode % 1000);
	}

	public static int GetInfoGrade(long nCode)
	{
		return (int)(nCode % 10000 / 1000) - 1;
	}

	/// <summary>
	/// 0 means the artifact is paid in points; otherwise it costs that many hundred cash.
	/// </summary>
	public static int GetInfoPrice(long nCode)
	{
		return (int)(nCode % 100000 / 10000);
	}

	public static int GetInfoLevel(long nCode)
	{
		return (int)(nCode / 100000);
	}

	/// <summary>
	/// Puts the artifact in the first empty open slot; false when every open slot is taken.
	/// </summary>
	public static bool GetArtifact(long nCode)
	{
		for (int i = 0; i < DEF.gArtifactMax; i++)
		{
			if (DEF.gArtifactList[i] < 0)
			{
				DEF.gArtifactList[i] = (int)nCode;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The slot holding an artifact of this index, or -1.
	/// </summary>
	public static int IsHaveThisItem(int nIndex)
	{
		for (int i = 0; i < DEF.gArtifactList.Length; i++)
		{
			if (DEF.gArtifactList[i] >= 0 && GetInfoIndex(DEF.gArtifactList[i]) == nIndex)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// The next shop item: another artifact than the one offered, a random grade, level 0, paid in
	/// points.
	/// </summary>
	public static long RefreshShopItem(int nCode)
	{
		int nIndex = (GetInfoIndex(nCode) + Random.Range(1, COUNT)) % COUNT;

		int nRandom = Random.Range(0, 1000);
		int nGrade = 0;
		while (nGrade < GRADE_RATE.Length - 1 && nRandom >= GRADE_RATE[nGrade])
		{
			nRandom -= GRADE_RATE[nGrade];
			nGrade++;
		}

		return (nGrade + 1) * 1000L + nIndex;
	}

	/// <summary>
	/// Points for a price of 0, else cash.
	/// </summary>
	public static int getFirstPrice(int nIndex, int nGrade, int nPrice)
	{
		if (nPrice == 0)
			return (nGrade + 1) * 100;
		return nPrice * 100;
	}

	/// <summary>
	/// Points to go from nLevel to nLevel + 1.
	/// </summary>
	public static long getNeedPointLevelUP(int nIndex, int nGrade, int nLevel)
	{
		return (nGrade + 1) * (nLevel + 1) * 50L;
	}

	/// <summary>
	/// Levels run from 0 to getMaxLevel - 1.
	/// </summary>
	public static int getMaxLevel(int nGrade)
	{
		return (nGrade + 1) * 5;
	}

	/// <summary>
	/// Points put in: the first price and every level up so far.
	/// </summary>
	public static long GetInfoTotalPoint(int nIndex, int nGrade, int nLevel)
	{
		long nPoint = getFirstPrice(nIndex, nGrade, 0);
		for (int i = 0; i < nLevel; i++)
			nPoint += getNeedPointLevelUP(nIndex, nGrade, i);
		return nPoint;
	}

	/// <summary>
	/// Cash for selling with all points back.
	/// </summary>
	public static long GetInfoSellCash(int nIndex, int nGrade, int nLevel)
	{
		return (nGrade + 1) * 100L;
	}

	/// <summary>
	/// Cash for selling with a tenth of the points back: free.
	/// </summary>
	public static long GetInfoSellBasicCash(int nIndex, int nGrade, int nLevel)
	{
		return 0L;
	}

	/// <summary>
	/// Like the ring slots: 200 cash for each slot already open.
	/// </summary>
	public static long GetSlotOpenNeedCash()
	{
		return DEF.gArtifactMax * 200L;
	}

	/// <summary>
	/// One point for each metre of an infinite run.
	/// </summary>
	public static int RewardArtifactCount(long nMeter)
	{
		return (int)nMeter;
	}

	public static string getSprite(int nIndex)
	{
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("artifact_icon_");
		m_TempStr.Append((nIndex + 1).ToString());
		return m_TempStr.ToString();
	}

	public static string getSpriteBack(int nGrade)
	{
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("grade_");
		m_TempStr.Append((nGrade + 1).ToString());
		return m_TempStr.ToString();
	}

	/// <summary>
	/// The grade-coloured name with its level, the effect with its percent, or both on two lines.
	/// </summary>
	public static string getText(long nCode, int nIndex, int nGrade, int nLevel, bool nName, bool nEffect)
	{
		m_TempStr.Remove(0, m_TempStr.Length);
		if (nName)
		{
			m_TempStr.Append(RootGlobal.GRADE_COLOR[nGrade]);
			m_TempStr.Append(RootGlobal.GRADE_NAME[nGrade]);
			m_TempStr.Append(" ");
			m_TempStr.Append(RootGlobal.ARTIFACT_NAME[nIndex]);
			m_TempStr.Append(" Lv.");
			m_TempStr.Append((nLevel + 1).ToString());
		}
		if (nName && nEffect)
			m_TempStr.Append("\n");
		if (nEffect)
			m_TempStr.Append(RootGlobal.ARTIFACT_TEXT[nIndex].Replace("[%]", getValue(nGrade, nLevel).ToString()));
		return m_TempStr.ToString();
	}

	/// <summary>
	/// Returns only the bonus: the percent of every equipped attack artifact this hero meets,
	/// applied to nValue. The opponent's artifacts come from pop_pvp.
	/// </summary>
	public static long getATTValue(int nHero, long nValue, bool nOther)
	{
		return nValue * getPercent(nHero, 0, nOther) / 100;
	}

	/// <summary>
	/// Same as getATTValue for the HP artifacts (indexes 12..23).
	/// </summary>
	public static long getHPValue(int nHero, long nValue, bool nOther)
	{
		return nValue * getPercent(nHero, 12, nOther) / 100;
	}

	/// <summary>
	/// Percent the artifact adds: (grade + 1) * (level + 1).
	/// </summary>
	static int getValue(int nGrade, int nLevel)
	{
		return (nGrade + 1) * (nLevel + 1);
	}

	static long getPercent(int nHero, int nFirstIndex, bool nOther)
	{
		int[] nList = nOther ? pop_pvp.gOtherArtifactList : DEF.gArtifactList;
		long nPercent = 0;

		for (int i = 0; i < nList.Length; i++)
		{
			// An empty slot is -1; an opponent list not yet read holds 0, which is no grade either.
			if (GetInfoGrade(nList[i]) < 0)
				continue;

			int nIndex = GetInfoIndex(nList[i]);
			if (nIndex < nFirstIndex || nIndex >= nFirstIndex + 12)
				continue;

			int nGroup = (nIndex - nFirstIndex) / 4;
			if (nGroup == 0 && DEF_Balancing_Hero.HeroJob(nHero) != DEF_Balancing_Hero.JOB.WARRIOR)
				continue;
			if (nGroup == 1 && DEF_Balancing_Hero.HeroJob(nHero) != DEF_Balancing_Hero.JOB.ARCHER)
				continue;
			// STAR counts from 0, so "3성" is STAR 2.
			if (DEF_Balancing_Hero.getHero(nHero, nOther).STAR < nIndex % 4 + 2)
				continue;

			nPercent += getValue(GetInfoGrade(nList[i]), GetInfoLevel(nList[i]));
		}
		return nPercent;
	}
}
