using System;
using System.Text;

/// <summary>
/// A ring is packed into one int: slot*10000 + grade*1000 + level*100 + sort. Slot and grade are
/// stored 1-based. Example: 21305 is in slot 1, grade 0, level 3, sort 5, and values below 10000
/// are not equipped.
/// </summary>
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

	public const int RING_SORT_COUNT = 18;

	/// <summary>
	/// Divisor that separates the equipped-slot digit from the rest of the ring code.
	/// </summary>
	public const int FocusValue = 10000;

	/// <summary>
	/// Owned rings, with -1 marking a free entry. The array holds at most 200 rings.
	/// </summary>
	public static int[] m_ListRing = new int[200];

	/// <summary>
	/// Shared builder for every string made here. The strings returned are new copies, but calls
	/// must not interleave.
	/// </summary>
	public static StringBuilder m_TempStr = new StringBuilder();

	/// <summary>
	/// Sort 14 is mapped to 0, and every other sort passes through unchanged.
	/// </summary>
	public static int BlockRing(int nSort)
	{
		int num = nSort;
		if (num == 14)
		{
			num = 0;
		}
		return num;
	}

	public static void Init()
	{
		DEF_Balancing_Ring.LoadList(DEF.gListRing);
	}

	/// <summary>
	/// Every entry is reset to -1 first. An empty string leaves the list empty, since splitting it
	/// would give one empty item that int.Parse cannot read. Items past 200 are dropped, and a
	/// non-numeric item throws.
	/// </summary>
	public static void LoadList(string nLoad)
	{
		string[] array = nLoad.Split(new char[]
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
				if (j < array.Length)
				{
					DEF_Balancing_Ring.m_ListRing[j] = int.Parse(array[j]);
				}
				else
				{
					DEF_Balancing_Ring.m_ListRing[j] = -1;
				}
			}
		}
	}

	/// <summary>
	/// Writes DEF.gListRing as '$'-joined codes, skipping -1 entries, so reloading compacts the
	/// list and indices change.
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
			// Drops the trailing '$'.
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
	/// Puts the ring in the first free entry and returns that index, or -1 when all 200 are taken.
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
	/// Moves the rings to the front in their original order. Indices held from before this call no
	/// longer point to the same ring.
	/// </summary>
	public static void ListRingRefresh()
	{
		int[] array = new int[DEF_Balancing_Ring.m_ListRing.Length];
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			array[i] = DEF_Balancing_Ring.m_ListRing[i];
			DEF_Balancing_Ring.m_ListRing[i] = -1;
		}
		int num = 0;
		for (int j = 0; j < array.Length; j++)
		{
			if (array[j] >= 0)
			{
				DEF_Balancing_Ring.m_ListRing[num] = array[j];
				num++;
			}
		}
	}

	/// <summary>
	/// Returns the first ring whose slot digit equals nSlot + 1, or -1 if there is none.
	/// </summary>
	public static int GetFocusRing(int nSlot)
	{
		int result = -1;
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] >= 10000 && DEF_Balancing_Ring.m_ListRing[i] / 10000 == nSlot + 1)
			{
				return DEF_Balancing_Ring.m_ListRing[i];
			}
		}
		return result;
	}

	public static int GetFocusRingIndex(int nSlot)
	{
		int result = -1;
		for (int i = 0; i < DEF_Balancing_Ring.m_ListRing.Length; i++)
		{
			if (DEF_Balancing_Ring.m_ListRing[i] >= 10000 && DEF_Balancing_Ring.m_ListRing[i] / 10000 == nSlot + 1)
			{
				return i;
			}
		}
		return result;
	}

	/// <summary>
	/// Only the first slot, out of 5, whose ring has this sort counts, so equipping two rings of
	/// one sort does not stack. With nOther set, the rings come from pop_pvp.gOtherRing instead.
	/// </summary>
	public static int getValueFromSetting(RootGlobal.RING nRingSort, bool nOther = false)
	{
		int num = 0;
		for (int i = 0; i < 5; i++)
		{
			int num2 = DEF_Balancing_Ring.GetFocusRing(i);
			if (nOther)
			{
				num2 = pop_pvp.gOtherRing[i];
			}
			if (num2 >= 0 && DEF_Balancing_Ring.getSort(num2) == (int)nRingSort)
			{
				num += DEF_Balancing_Ring.getValue(num2);
				return num;
			}
		}
		return num;
	}

	/// <summary>
	/// True when a slot other than nSlot already holds a ring of the same sort with a positive
	/// value.
	/// </summary>
	public static bool CheckDuplicate(int nSlot, int nRing)
	{
		int num = 0;
		for (int i = 0; i < 5; i++)
		{
			if (i != nSlot)
			{
				int num2 = DEF_Balancing_Ring.GetFocusRing(i);
				if (num2 >= 0 && DEF_Balancing_Ring.getSort(num2) == DEF_Balancing_Ring.getSort(nRing))
				{
					num += DEF_Balancing_Ring.getValue(num2);
				}
			}
		}
		return num > 0;
	}

	public static int getSlotOpenPrice()
	{
		return DEF.Slot * 200;
	}

	public static string getIconSprite(int nRing)
	{
		int num = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append("ring_icon_");
		DEF_Balancing_Ring.m_TempStr.Append((num + 1).ToString());
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	public static string getIconBackSprite(int nRing)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append("grade_");
		DEF_Balancing_Ring.m_TempStr.Append((num + 1).ToString());
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	public static string getName(int nRing, int nLine)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		int num2 = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.GRADE_COLOR[num]);
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.GRADE_NAME[num]);
		if (nLine == 2)
		{
			DEF_Balancing_Ring.m_TempStr.Append("\n");
		}
		else
		{
			DEF_Balancing_Ring.m_TempStr.Append(" ");
		}
		DEF_Balancing_Ring.m_TempStr.Append(RootGlobal.RING_NAME[num2]);
		return DEF_Balancing_Ring.m_TempStr.ToString();
	}

	/// <summary>
	/// The thousands digit is stored 1-based, so a digit of 0 yields -1.
	/// </summary>
	public static int getGrade(int nRing)
	{
		return nRing % 10000 / 1000 - 1;
	}

	public static int getSort(int nRing)
	{
		return nRing % 100;
	}

	/// <summary>
	/// Sort 8 always reports level 1, whatever its level digit says.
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
		return nFocusRing / 10000 - 1;
	}

	/// <summary>
	/// Values are in tenths, except for sorts 8 and 9. Example: 215 shows as "21.5", and 200 shows
	/// as "20" with no decimal.
	/// </summary>
	public static string getText(int nRing)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		int num2 = DEF_Balancing_Ring.getSort(nRing);
		DEF_Balancing_Ring.m_TempStr.Remove(0, DEF_Balancing_Ring.m_TempStr.Length);
		if (num2 == 8 || num2 == 9)
		{
			int value = DEF_Balancing_Ring.getValue(nRing);
			DEF_Balancing_Ring.m_TempStr.Append(value);
		}
		else
		{
			int value2 = DEF_Balancing_Ring.getValue(nRing) / 10;
			int num3 = DEF_Balancing_Ring.getValue(nRing) % 10;
			DEF_Balancing_Ring.m_TempStr.Append(value2);
			if (num3 > 0)
			{
				DEF_Balancing_Ring.m_TempStr.Append(".");
				DEF_Balancing_Ring.m_TempStr.Append(num3);
			}
		}
		return RootGlobal.RING_TEXT[num2].Replace("[00]", DEF_Balancing_Ring.m_TempStr.ToString());
	}

	/// <summary>
	/// Example for grade 2: 50 + 2 * 200 = 450.
	/// </summary>
	public static long getSellPrice(int nRing)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		return (long)(50 + num * (100 * num));
	}

	/// <summary>
	/// Example for grade 2: (100 + 2 * 400) * 5 = 4500.
	/// </summary>
	public static long getMakePrice(int nRing)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		return (long)(100 + num * (200 * num)) * 5L;
	}

	/// <summary>
	/// Base value by grade plus a step by level. Example: ATT at grade 1, level 3 gives 2 * 200 + 3
	/// * 20 = 460. Unknown sorts give 0.
	/// </summary>
	public static int getValue(int nRing)
	{
		int num = DEF_Balancing_Ring.getGrade(nRing);
		int num2 = DEF_Balancing_Ring.getLevel(nRing);
		switch ((RootGlobal.RING)DEF_Balancing_Ring.getSort(nRing))
		{
		case RootGlobal.RING.ATT:
			return (num + 1) * 200 + num2 * 20;
		case RootGlobal.RING.SPD:
			return (num + 1) * 100 + num2 * 10;
		case RootGlobal.RING.HP:
			return (num + 1) * 200 + num2 * 20;
		case RootGlobal.RING.MP:
			return (num + 1) * 200 + num2 * 20;
		case RootGlobal.RING.MP_REFILL:
			return (num + 1) * 100 + num2 * 10;
		case RootGlobal.RING.LUCK:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.CRT:
			return (num + 1) * 200 + num2 * 20;
		case RootGlobal.RING.PUSH:
			return (num + 1) * 10 + num2;
		case RootGlobal.RING.SKILL:
			return (num + 1) * 200 + num2 * 20;
		case RootGlobal.RING.SKILL_LV:
			return num + 1;
		case RootGlobal.RING.SUPERCRT:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.ICE_ARROW:
			return (num + 1) * 20 + num2 * 2;
		case RootGlobal.RING.X2_ARROW:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.X2_PUSH:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.THROUGH:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.CROSS_ATT:
			return (num + 1) * 30 + num2 * 3;
		case RootGlobal.RING.RECOVER_CRT:
			return (num + 1) * 10 + num2;
		case RootGlobal.RING.RECOVER_KILL:
			return (num + 1) * 10 + num2;
		default:
			return 0;
		}
	}
}
