/*
 * Keeps the player's ring inventory as a fixed array of packed ring codes and derives each ring's
 * grade, sort, level, slot, value, prices and display text from those codes. LoadList and MakeData
 * convert between the array and the '$'-joined string in DEF.gListRing, so changes to the array
 * persist only after MakeData runs. A ring placed in one of five slots carries its slot number in
 * the ten-thousands part, and getValueFromSetting and CheckDuplicate scan those slots. The text
 * methods share one StringBuilder and clear it before each use.
 */
using System;
using System.Text;

public class DEF_Balancing_Ring
{
	public enum RING
	{
		ATT,
		SPD,
		HP,
		MP,
		MP_REFILL,
		LUCK,
		CRT,
		PUSH,
		SKILL,
		SKILL_LEVEL
	}

	/// <summary>
	/// Matches the eighteen sorts that getValue has cases for.
	/// </summary>
	public const int RING_SORT_COUNT = 18;

	/// <summary>
	/// A code packs slot + 1 above 10000, grade + 1 in the thousands digit, level in the hundreds
	/// digit and sort in the last two digits. Example: 23405 is slot 1, grade 2, level 4, sort 5. A
	/// code below 10000 sits in no slot.
	/// </summary>
	public const int FocusValue = 10000;

	/// <summary>
	/// Inventory of 200 codes; -1 marks an empty entry.
	/// </summary>
	public static int[] m_ListRing = new int[200];

	public static StringBuilder m_TempStr = new StringBuilder();

	/// <summary>
	/// Maps sort 14 to 0 and returns any other sort unchanged.
	/// </summary>
	public static int BlockRing(int nSort)
	{
		int tSort = nSort;
		if (tSort == 14)
		{
			tSort = 0;
		}
		return tSort;
	}

	public static void Init()
	{
		DEF_Balancing_Ring.LoadList(DEF.gListRing);
	}

	/// <summary>
	/// Clears every entry to -1, then parses the '$'-separated pieces in order. An empty string
	/// leaves all 200 entries empty, pieces past the 200th are ignored, and a non-numeric piece
	/// makes int.Parse throw.
	/// </summary>
	public static void LoadList(string nLoad)
	{
		string[] tSplit = nLoad.Split(new char[]
		{
			'$'
		});
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			DEF_Balancing_Ring.m_ListRing[i] = -1;
		}
		if (nLoad.Length > 0)
		{
			for (int j = 0; j < DEF_Balancing_Ring.m_ListRing.Length; j++)
			{
				if (j < tSplit.Length)
				{
					DEF_Balancing_Ring.m_ListRing[j] = int.Parse(tSplit[j]);
				}
				else
				{
					DEF_Balancing_Ring.m_ListRing[j] = -1;
				}
			}
		}
	}

	/// <summary>
	/// Joins every non-negative entry with '$' and drops the trailing separator. Empty entries
	/// disappear, so indices shift on the next load.
	/// </summary>
	public static void MakeData()
	{
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] >= 0)
			{
				DEF_Balancing_Ring.m_TempStr.Append(DEF_Balancing_Ring.m_ListRing[i].ToString());
				DEF_Balancing_Ring.m_TempStr.Append("$");
			}
		}
		if (DEF_Balancing_Ring.m_TempStr.Length > 0)
		{
			DEF.gListRing = DEF_Balancing_Ring.m_TempStr.ToString().Remove(DEF_Balancing_Ring.m_TempStr.Length - 1);
		}
		else
		{
			DEF.gListRing = string.Empty;
		}
	}

	public static int[] GetListRing()
	{
		return DEF_Balancing_Ring.m_ListRing;
	}

	/// <summary>
	/// Puts the code in the first empty entry and returns its index, or returns -1 when all 200
	/// entries are taken.
	/// </summary>
	public static int ListRingAdd(int nRing)
	{
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] < 0)
			{
				DEF_Balancing_Ring.m_ListRing[i] = nRing;
				return i;
			}
		}
		return -1;
	}

	public static void ListRingRemove(int nIndex)
	{
		DEF_Balancing_Ring.m_ListRing[nIndex] = -1;
	}

	/// <summary>
	/// Packs the remaining codes to the front and keeps their order: [5, -1, 7] becomes [5, 7, -1].
	/// </summary>
	public static void ListRingRefresh()
	{
		int[] tOldList = new int[DEF_Balancing_Ring.m_ListRing.Length];
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			tOldList[i] = DEF_Balancing_Ring.m_ListRing[i];
			DEF_Balancing_Ring.m_ListRing[i] = -1;
		}
		int tCount = 0;
		for (int j = 0; j < tOldList.Length; j++)
		{
			if (tOldList[j] >= 0)
			{
				DEF_Balancing_Ring.m_ListRing[tCount] = tOldList[j];
				tCount++;
			}
		}
	}

	/// <summary>
	/// Returns the first code whose ten-thousands part equals nSlot + 1, or -1 if that slot is
	/// empty; the index version below uses the same test.
	/// </summary>
	public static int GetFocusRing(int nSlot)
	{
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] >= FocusValue && DEF_Balancing_Ring.m_ListRing[i] / FocusValue == nSlot + 1)
			{
				return DEF_Balancing_Ring.m_ListRing[i];
			}
		}
		return -1;
	}

	public static int GetFocusRingIndex(int nSlot)
	{
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] >= FocusValue && DEF_Balancing_Ring.m_ListRing[i] / FocusValue == nSlot + 1)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Scans slots 0 to 4 and returns the value of the first ring whose sort matches, or 0 if none
	/// matches. With nOther set, each slot's code comes from pop_pvp.gOtherRing instead of the
	/// player's own inventory.
	/// </summary>
	public static int getValueFromSetting(RootGlobal.RING nRingSort, bool nOther = false)
	{
		int tValue = 0;
		for (int i = 0; i < 5; i++)
		{
			int tRing = DEF_Balancing_Ring.GetFocusRing(i);
			if (nOther)
			{
				tRing = pop_pvp.gOtherRing[i];
			}
			if (tRing >= 0 && DEF_Balancing_Ring.getSort(tRing) == (int)nRingSort)
			{
				tValue += DEF_Balancing_Ring.getValue(tRing);
				return tValue;
			}
		}
		return tValue;
	}

	/// <summary>
	/// True when some slot other than nSlot holds a ring of the same sort whose value is above
	/// zero.
	/// </summary>
	public static bool CheckDuplicate(int nSlot, int nRing)
	{
		int tValue = 0;
		for (int i = 0; i < 5; i++)
		{
			if (i != nSlot)
			{
				int tRing = DEF_Balancing_Ring.GetFocusRing(i);
				if (tRing >= 0 && DEF_Balancing_Ring.getSort(tRing) == DEF_Balancing_Ring.getSort(nRing))
				{
					tValue += DEF_Balancing_Ring.getValue(tRing);
				}
			}
		}
		return tValue > 0;
	}

	public static int getSlotOpenPrice()
	{
		return DEF.Slot * 200;
	}

	/// <summary>
	/// Icon names use sort + 1 and back names use grade + 1, which is the thousands digit: code
	/// 23405 gives ring_icon_6 and grade_3.
	/// </summary>
	public static string getIconSprite(int nRing)
	{
		int tSort = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append("ring_icon_");
		DEF_Balancing_Ring.m_TempStr.Append((tSort + 1).ToString());
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	public static string getIconBackSprite(int nRing)
	{
		int tGrade = DEF_Balancing_Ring.getGrade(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append("grade_");
		DEF_Balancing_Ring.m_TempStr.Append((tGrade + 1).ToString());
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	/// <summary>
	/// Builds the grade color, then the grade name, then a line break when nLine is 2 or a space
	/// otherwise, then the ring name.
	/// </summary>
	public static string getName(int nRing, int nLine)
	{
		int tGrade = DEF_Balancing_Ring.getGrade(nRing);
		int tSort = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.GRADE_COLOR[tGrade]);
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.GRADE_NAME[tGrade]);
		if (nLine == 2)
		{
			DEF_Balancing_Ring.m_TempStr.Append("\n");
		}
		else
		{
			DEF_Balancing_Ring.m_TempStr.Append(" ");
		}
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.RING_NAME[tSort]);
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	public static int getGrade(int nRing)
	{
		return nRing % FocusValue / 1000 - 1;
	}

	public static int getSort(int nRing)
	{
		return nRing % 100;
	}

	/// <summary>
	/// Sort 8 always reports level 1, whatever its hundreds digit.
	/// </summary>
	public static int getLevel(int nRing)
	{
		if (DEF_Balancing_Ring.getSort(nRing) == 8)
		{
			return 1;
		}
		return nRing % 1000 / 100;
	}

	public static int getFocus(int nFocusRing)
	{
		return nFocusRing / FocusValue - 1;
	}

	/// <summary>
	/// Sorts 8 and 9 print the value as a whole number. The other sorts treat it as tenths, so 235
	/// shows as 23.5 and 230 as 23. The result replaces [00] in the sort's text template.
	/// </summary>
	public static string getText(int nRing)
	{
		int tSort = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		if (tSort == 8 || tSort == 9)
		{
			DEF_Balancing_Ring.m_TempStr.Append(DEF_Balancing_Ring.getValue(nRing));
		}
		else
		{
			int tWhole = DEF_Balancing_Ring.getValue(nRing) / 10;
			int tTenths = DEF_Balancing_Ring.getValue(nRing) % 10;
			DEF_Balancing_Ring.m_TempStr.Append(tWhole);
			if (tTenths > 0)
			{
				DEF_Balancing_Ring.m_TempStr.Append(".");
				DEF_Balancing_Ring.m_TempStr.Append(tTenths);
			}
		}
		return RootGlobal.RING_TEXT[tSort].Replace("[00]", DEF_Balancing_Ring.m_TempStr.ToString());
	}

	/// <summary>
	/// The sell price is 50 + 100 * grade squared, so grade 2 gives 450. The make price is (100 +
	/// 200 * grade squared) * 5, so grade 2 gives 4500.
	/// </summary>
	public static long getSellPrice(int nRing)
	{
		int tGrade = DEF_Balancing_Ring.getGrade(nRing);
		return 50 + tGrade * (100 * tGrade);
	}

	public static long getMakePrice(int nRing)
	{
		int tGrade = DEF_Balancing_Ring.getGrade(nRing);
		return (100 + tGrade * (200 * tGrade)) * 5L;
	}

	/// <summary>
	/// The value is a base per grade step plus a per-level step for each sort; sorts with no case
	/// return 0. Example: an ATT ring of grade 2 and level 4 gives 3 * 200 + 4 * 20 = 680, which
	/// getText shows as 68.
	/// </summary>
	public static int getValue(int nRing)
	{
		int tGrade = DEF_Balancing_Ring.getGrade(nRing);
		int tLevel = DEF_Balancing_Ring.getLevel(nRing);
		switch ((RootGlobal.RING)DEF_Balancing_Ring.getSort(nRing))
		{
		case RootGlobal.RING.ATT:
			return (tGrade + 1) * 200 + tLevel * 20;
		case RootGlobal.RING.SPD:
			return (tGrade + 1) * 100 + tLevel * 10;
		case RootGlobal.RING.HP:
			return (tGrade + 1) * 200 + tLevel * 20;
		case RootGlobal.RING.MP:
			return (tGrade + 1) * 200 + tLevel * 20;
		case RootGlobal.RING.MP_REFILL:
			return (tGrade + 1) * 100 + tLevel * 10;
		case RootGlobal.RING.LUCK:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.CRT:
			return (tGrade + 1) * 200 + tLevel * 20;
		case RootGlobal.RING.PUSH:
			return (tGrade + 1) * 10 + tLevel;
		case RootGlobal.RING.SKILL:
			return (tGrade + 1) * 200 + tLevel * 20;
		case RootGlobal.RING.SKILL_LV:
			return tGrade + 1;
		case RootGlobal.RING.SUPERCRT:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.ICE_ARROW:
			return (tGrade + 1) * 20 + tLevel * 2;
		case RootGlobal.RING.X2_ARROW:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.X2_PUSH:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.THROUGH:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.CROSS_ATT:
			return (tGrade + 1) * 30 + tLevel * 3;
		case RootGlobal.RING.RECOVER_CRT:
			return (tGrade + 1) * 10 + tLevel;
		case RootGlobal.RING.RECOVER_KILL:
			return (tGrade + 1) * 10 + tLevel;
		default:
			return 0;
		}
	}
}
