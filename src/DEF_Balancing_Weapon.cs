/*
 * Keeps six equipment inventories as lists of item levels and turns them, together with hero state
 * points and ring settings, into stats, prices and display strings. Init allocates the lists in
 * m_ListWeapon and fills them from DEF's serialized strings, and MakeData writes them back in the
 * same "count-v$v" form. ListWeaponAdd and ListWeaponRemove keep each list packed at the front and
 * ordered highest level first, with -1 in empty slots, so slot 0 is the top level that the stat,
 * bonus and set methods read. When nOther is true, the stat methods read the opponent's levels and
 * state from pop_pvp instead of the player's own. The string builders share the static m_TempStr,
 * clearing it before each use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds only static members, so every caller shares one set of inventories.
/// </summary>
public class DEF_Balancing_Weapon
{
    /// <summary>
    /// The numeric values 0 to 5 index the rows of m_ListWeapon and the first dimension of
    /// RootGlobal.WEAPON_NAME. SWORD shares 0 with ARROW, so it reads and writes the arrow list.
    /// </summary>
    public enum WEAPON
    {
        ARROW = 0,
        BOW = 1,
        SHOES = 2,
        HELMET = 3,
        ARMOR = 4,
        WING = 5,
        SWORD = 0, // alias of ARROW: page_upgrade_weapon counts it as the arrow mission (MISSION_DO(10))
    }

    /// <summary>
    /// Cap applied by every STATE_* lookup and by getWeaponLevel, so levels above 20 give the
    /// level-20 stat.
    /// </summary>
    public const int MAX_LEVEL = 20;

    /// <summary>
    /// The six rows stay null until Init runs, so any list method called before Init throws on a
    /// null row.
    /// </summary>
    public static int[][] m_ListWeapon = new int[6][];

    /// <summary>
    /// Must run once before any other list method. Each row has 100 slots to match BagSize and the
    /// literal 100 used in the loops below.
    /// </summary>
    public static void Init()
    {
        for (int i = 0; i < 6; ++i)
        {
            m_ListWeapon[i] = new int[100];
        }

        // Fills the freshly zeroed rows. Without this call every slot would read as level 0
        // instead of empty.
        RefreshList();
    }

    public static void RefreshList()
    {
        LoadList((int)WEAPON.ARROW, DEF.gListWeaponArrow);
        LoadList((int)WEAPON.BOW, DEF.gListWeaponBow);
        LoadList((int)WEAPON.SHOES, DEF.gListWeaponShoes);
        LoadList((int)WEAPON.HELMET, DEF.gListWeaponHelmet);
        LoadList((int)WEAPON.ARMOR, DEF.gListWeaponArmor);
        LoadList((int)WEAPON.WING, DEF.gListWeaponWing);

    }

    /// <summary>
    /// Parses "count-v0$v1$..." into row nWeapon. The first count slots take the parsed values and
    /// every later slot becomes -1. For example, "2-3$1" gives 3, 1 and then 98 empty slots.
    /// </summary>
    public static void LoadList(int nWeapon, string nLoad)
    {
        string[] tArray = nLoad.Split('-');
        // int.Parse throws if the text before the first '-' is not a number.
        int tCount = int.Parse(tArray[0]);
        // A string with no '-' part, such as the "0" that SaveList writes for an empty list,
        // clears the whole row.
        if (tArray.Length > 1)
        {
            string[] tArray2 = tArray[1].Split('$');
            for (int i = 0; i < m_ListWeapon[nWeapon].Length; ++i)
            {
                if (i < tCount)
                {
                    // Takes values in string order, so the stored order, highest first, is kept as
                    // is.
                    m_ListWeapon[nWeapon][i] = System.Int32.Parse(tArray2[i]);
                }
                else
                {
                    m_ListWeapon[nWeapon][i] = -1;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_ListWeapon[nWeapon].Length; ++i)
            {
                m_ListWeapon[nWeapon][i] = -1;
            }
        }
    }

    public static void MakeData()
    {
        DEF.gListWeaponArrow = SaveList((int)WEAPON.ARROW);
        DEF.gListWeaponBow = SaveList((int)WEAPON.BOW);
        DEF.gListWeaponShoes = SaveList((int)WEAPON.SHOES);
        DEF.gListWeaponHelmet = SaveList((int)WEAPON.HELMET);
        DEF.gListWeaponArmor = SaveList((int)WEAPON.ARMOR);
        DEF.gListWeaponWing = SaveList((int)WEAPON.WING);

    }

    /// <summary>
    /// Inverse of LoadList. Writes the non-negative slots in order and puts their count in front.
    /// </summary>
    public static string SaveList(int nWeapon)
    {
        int tCount = 0;

        m_TempStr.Remove(0, m_TempStr.Length);
        // "tCount" is a placeholder that is replaced once the count is known at the end.
        m_TempStr.Append("tCount-");

        for (int i = 0; i < m_ListWeapon[nWeapon].Length; ++i)
        {
            if (m_ListWeapon[nWeapon][i] >= 0)
            {
                ++tCount;
                m_TempStr.Append(m_ListWeapon[nWeapon][i].ToString());
                m_TempStr.Append("$");
            }
        }
        // Drops the trailing '$' and fills in the count. For the list 3, 1 the text "tCount-3$1$"
        // becomes "2-3$1". For an empty list, "tCount-" loses its '-' and becomes "0".
        return m_TempStr.ToString().Remove(m_TempStr.Length - 1).Replace("tCount", tCount.ToString());
    }

    public static int[] GetListWeapon(WEAPON nWeapon)
    {
        return m_ListWeapon[(int)nWeapon];
    }

    /// <summary>
    /// Inserts nLevel so the row stays sorted high to low and packed at the front. Returns false
    /// when the last slot is taken. Equal levels go after the existing ones.
    /// </summary>
    public static bool ListWeaponAdd(WEAPON nWeapon, int nLevel)
    {
        // The list is packed, so a filled last slot means all 100 slots are in use.
        if (m_ListWeapon[(int)nWeapon][BagSize() - 1] >= 0)
        {
            return false;
        }

        int tIndex = -1;
        for (int i = 0; i < 100; ++i)
        {
            // Looks for the first slot lower than nLevel. An empty slot (-1) counts as lower
            // whenever nLevel is 0 or more.
            if (m_ListWeapon[(int)nWeapon][i] < nLevel)
            {
                if (m_ListWeapon[(int)nWeapon][i] >= 0)
                {
                    tIndex = i;
                    break;
                }
                else
                {
                    // No existing smaller level was found before the end of the list, so the new
                    // level is appended. For example, adding 3 to 5, 3 fills slot 2.
                    m_ListWeapon[(int)nWeapon][i] = nLevel;
                    return true;
                }
            }
        }

        // Shifts everything from tIndex one place toward the end. The last slot is known to be
        // empty, so nothing is lost. For example, adding 4 to 5, 3, 3 gives 5, 4, 3, 3.
        for (int i = 99; i > tIndex; --i)
        {
            int tFousAfter = i - 1;
            m_ListWeapon[(int)nWeapon][i] = m_ListWeapon[(int)nWeapon][tFousAfter];
        }
        m_ListWeapon[(int)nWeapon][tIndex] = nLevel;
        return true;
    }

    /// <summary>
    /// Removes one item of the given level, the first match, and closes the gap. Does nothing if no
    /// slot holds that level.
    /// </summary>
    public static void ListWeaponRemove(WEAPON nWeapon, int nLevel)
    {
        int tIndex = -1;
        for (int i = 0; i < 100; ++i)
        {
            if (m_ListWeapon[(int)nWeapon][i] == nLevel)
            {
                m_ListWeapon[(int)nWeapon][i] = -1;
                tIndex = i;
                break;
            }
        }

        if (tIndex < 0)
        {
            return;
        }

        // Moves each later slot down by one and sets the last slot to -1, keeping the list packed
        // and ordered.
        for (int i = tIndex; i < 100; ++i)
        {
            int tFousAfter = i + 1;
            if (tFousAfter >= 100)
            {
                m_ListWeapon[(int)nWeapon][i] = -1;
            }
            else
            {
                m_ListWeapon[(int)nWeapon][i] = m_ListWeapon[(int)nWeapon][tFousAfter];
            }
        }
    }

    /// <summary>
    /// Highest arrow level, or 0 when the list is empty, because the search starts at 0 and skips
    /// the -1 slots.
    /// </summary>
    public static int ArrowLevel()
    {
        int tLevel = 0;
        for (int i = 0; i < GetListWeapon(WEAPON.ARROW).Length; ++i)
        {
            if (GetListWeapon(WEAPON.ARROW)[i] > tLevel)
            {
                tLevel = GetListWeapon(WEAPON.ARROW)[i];
            }
        }
        return tLevel;
    }

    /// <summary>
    /// Scratch count of items per level, shared with and cleared by each CheckNew call.
    /// </summary>
    public static int[] gCheckNew = new int[200];
    /// <summary>
    /// True when any level is held two or more times in the row. Levels must stay below 200, the
    /// size of gCheckNew, or the count step throws.
    /// </summary>
    public static bool CheckNew(WEAPON nWeapon)
    {
        for (int i = 0; i < gCheckNew.Length; ++i)
        {
            gCheckNew[i] = 0;
        }

        for (int i = 0; i < 100; ++i)
        {
            if (m_ListWeapon[(int)nWeapon][i] >= 0)
            {
                int tLevel = m_ListWeapon[(int)nWeapon][i];
                ++gCheckNew[tLevel];
            }
        }

        for (int i = 0; i < gCheckNew.Length; ++i)
        {
            if (gCheckNew[i] >= 2)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when all 100 slots hold an item.
    /// </summary>
    public static bool CheckFull(WEAPON nWeapon)
    {
        int tCount = 0;
        for (int i = 0; i < 100; ++i)
        {
            if (m_ListWeapon[(int)nWeapon][i] >= 0)
            {
                ++tCount;
            }
        }

        if (tCount >= 100)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true as soon as any one of the six rows has all 100 slots filled, not only when
    /// every row is full.
    /// </summary>
    public static bool CheckInAllFull()
    {
        int tCount = 0;
        for (int j = 0; j < 6; ++j)
        {
            tCount = 0;
            for (int i = 0; i < 100; ++i)
            {
                if (m_ListWeapon[j][i] >= 0)
                {
                    ++tCount;
                }
            }

            if (tCount >= 100)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds "&lt;kind&gt;_&lt;level+1&gt;". For example, ARMOR at level 0 gives "armor_1".
    /// Because SWORD equals ARROW, it also maps to "arrow_".
    /// </summary>
    public static string getIconSprite(WEAPON nWeapon, int nLevel)
    {
        m_TempStr.Remove(0, m_TempStr.Length);

        if ((int)nWeapon == (int)WEAPON.ARROW)
        {
            m_TempStr.Append("arrow_");
        }
        else if (nWeapon == WEAPON.BOW)
        {
            m_TempStr.Append("bow_");
        }
        else if (nWeapon == WEAPON.SHOES)
        {
            m_TempStr.Append("shoes_");
        }
        else if (nWeapon == WEAPON.HELMET)
        {
            m_TempStr.Append("helmet_");
        }
        else if (nWeapon == WEAPON.ARMOR)
        {
            m_TempStr.Append("armor_");
        }
        else if (nWeapon == WEAPON.WING)
        {
            m_TempStr.Append("wing_");
        }
        // Sprite numbers start at 1 while levels start at 0.
        m_TempStr.Append((nLevel + 1).ToString());

        return m_TempStr.ToString();
    }

    /// <summary>
    /// Must equal the row length set in Init, because ListWeaponAdd checks slot BagSize()-1.
    /// </summary>
    public static int BagSize()
    {
        return 100;
    }

    /// <summary>
    /// Starts from 1, adds the SKILL_LV ring value when it is positive, and adds 1 more when
    /// gSkill_3_Skill is set. For example, a ring value of 2 with the skill gives 4.
    /// </summary>
    public static long getSkillLevel(bool nOther)
    {

        long tLevel = 1;

        int tRing_SKILL_LV = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.SKILL_LV, nOther);
        if (tRing_SKILL_LV > 0)
        {
            tLevel += tRing_SKILL_LV;
        }

        if (DEF.gSkill_3_Skill > 0)
        {
            ++tLevel;
        }


        return tLevel;
    }

    public static long HP_MAX(bool nOther)
    {
        // Slot 0 is the highest armor level, because the list is kept sorted.
        long rtValue = STATE_HP(GetListWeapon(WEAPON.ARMOR)[0], nOther);
        // Applies the HP state points as a percentage (see SetHeroState) before the ownership
        // bonus.
        rtValue = SetHeroState(RootGlobal.LABEL.STATE_HP, rtValue, nOther);
        // Adds the armor ownership bonus as a percentage, computed in float and truncated.
        rtValue += (long)(rtValue * BonusHaveWeaponTotal(WEAPON.ARMOR) / 100.0f);

        int tRing_HP = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.HP, nOther);
        if (tRing_HP > 0)
        {
            // The ring value is per mille: 50 means +5%. Multiplying before dividing keeps integer
            // precision.
            rtValue *= 1000 + tRing_HP;
            rtValue /= 1000;
        }

        // Worked example: armor level 0 gives 1000. Two state points give 1000*120/100 = 1200. A
        // bonus of 0 leaves 1200. A ring value of 50 gives 1260. The result is 1260*5 = 6300.
        return (rtValue * 5);
    }

    /// <summary>
    /// Base 100 scaled by MP state points, then by the MP ring value in per mille.
    /// </summary>
    public static long MP_MAX(bool nOther)
    {
        long rtValue = 100;
        rtValue = SetHeroState(RootGlobal.LABEL.STATE_MP, rtValue, nOther);

        int tRing_MP = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.MP, nOther);
        if (tRing_MP > 0)
        {
            rtValue *= 1000 + tRing_MP;
            rtValue /= 1000;
        }
        return rtValue;
    }

    /// <summary>
    /// Base 5, scaled the same way. Integer division truncates small gains: one state point gives
    /// 5*110/100 = 5.
    /// </summary>
    public static long MP_REFILL(bool nOther)
    {
        long rtValue = 5;
        rtValue = SetHeroState(RootGlobal.LABEL.STATE_MP_REFILL, rtValue, nOther);

        int tRing_MP_REFILL = DEF_Balancing_Ring.getValueFromSetting(RootGlobal.RING.MP_REFILL, nOther);
        if (tRing_MP_REFILL > 0)
        {
            rtValue *= 1000 + tRing_MP_REFILL;
            rtValue /= 1000;
        }

        return rtValue;
    }

    /// <summary>
    /// Attack from the arrow level. In pvp the given level is ignored and the opponent's arrow
    /// level is used instead. The first clamp caps the level at MAX_LEVEL, and the second keeps it
    /// inside the table, so level 25 gives DATA_ATT[20] + 20 = 440.
    /// </summary>
    public static long STATE_ATT(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherARROW;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        // With MAX_LEVEL at 20 and every table holding at least 40 entries, this clamp changes
        // nothing. It matters only if MAX_LEVEL grows past a table's length.
        tLevel = tLevel >= DATA_ATT.Length ? DATA_ATT.Length - 1 : tLevel;
        long rtValue = 20 + DATA_ATT[tLevel];
        return rtValue;
    }

    /// <summary>
    /// Speed from the bow level, read straight from DATA_SPD. In pvp it uses the opponent's bow
    /// level.
    /// </summary>
    public static long STATE_SPD(int nLevel, bool nOther = false)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherBOW;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_SPD.Length ? DATA_SPD.Length - 1 : tLevel;
        return DATA_SPD[tLevel];
    }

    /// <summary>
    /// HP base from the armor level, or from the opponent's armor level in pvp.
    /// </summary>
    public static long STATE_HP(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherARMOR;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_HP.Length ? DATA_HP.Length - 1 : tLevel;
        return DATA_HP[tLevel];
    }

    /// <summary>
    /// Luck from the helmet level plus a flat 100, so level 3 gives 80 + 100 = 180.
    /// </summary>
    public static long STATE_LUCK(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherHELMET;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_LUCK.Length ? DATA_LUCK.Length - 1 : tLevel;
        return DATA_LUCK[tLevel] + 100;
    }

    /// <summary>
    /// Critical value from the same helmet level that luck uses. In pvp it also reads the
    /// opponent's helmet level.
    /// </summary>
    public static long STATE_CRT(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherHELMET;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_CRT.Length ? DATA_CRT.Length - 1 : tLevel;
        return DATA_CRT[tLevel];
    }

    /// <summary>
    /// Push from the wing level, or from the opponent's wing level in pvp.
    /// </summary>
    public static long STATE_PUSH(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherWING;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_PUSH.Length ? DATA_PUSH.Length - 1 : tLevel;
        return DATA_PUSH[tLevel];
    }

    /// <summary>
    /// The shoes level drives the skill value, or the opponent's shoes level in pvp.
    /// </summary>
    public static long STATE_SKILL(int nLevel, bool nOther)
    {
        int tLevel = nLevel;
        if (nOther)
        {
            tLevel = pop_pvp.gOtherSHOES;
        }
        tLevel = tLevel >= MAX_LEVEL ? MAX_LEVEL : tLevel;
        tLevel = tLevel >= DATA_SKILL.Length ? DATA_SKILL.Length - 1 : tLevel;
        return DATA_SKILL[tLevel];
    }

    /// <summary>
    /// Entry i is 20*(i+1). Only indices 0 to MAX_LEVEL are reachable through STATE_ATT.
    /// </summary>
    public static long[] DATA_ATT = new long[80] {  20, // 0
													40,
													60,
													80,
													100,
													120,
													140,
													160,
													180,
													200,
													220,// 10
													240,
													260,
													280,
													300,
													320,
													340,
													360,
													380,
													400,
													420,
													440,
													460,
													480,
													500,
													520,
													540,
													560,
													580,
													600,
													620,
													640,
													660,
													680,
													700,
													720,
													740,
													760,
													780,
													800,
													820,
													840,
													860,
													880,
													900,
													920,
													940,
													960,
													980,
													1000,
													1020,
													1040,
													1060,
													1080,
													1100,
													1120,
													1140,
													1160,
													1180,
													1200,
													1220,
													1240,
													1260,
													1280,
													1300,
													1320,
													1340,
													1360,
													1380,
													1400,
													1420,
													1440,
													1460,
													1480,
													1500,
													1520,
													1540,
													1560,
													1580,
													1600};

    /// <summary>
    /// Entry i is i+1. STATE_SPD returns it with no offset.
    /// </summary>
    public static long[] DATA_SPD = new long[50] {  1, // 0
													2,
													3,
													4,
													5,
													6,
													7,
													8,
													9,
													10,
													11,
													12,
													13,
													14,
													15,
													16,
													17,
													18,
													19,
													20,
													21,
													22,
													23,
													24,
													25,
													26,
													27,
													28,
													29,
													30,
													31,
													32,
													33,
													34,
													35,
													36,
													37,
													38,
													39,
													40,
													41,
													42,
													43,
													44,
													45,
													46,
													47,
													48,
													49,
													50};

    /// <summary>
    /// Up to index 18, each entry is about 1.2 times the one before it. From index 19 on, each step
    /// adds 5000.
    /// </summary>
    public static long[] DATA_HP = new long[90] {   1000, // 0
													1200,
													1440,
													1728,
													2074,
													2488,
													2986,
													3583,
													4300,
													5160,
													6192,
													7430,// 11
													8916,// 12
													10699,// 13
													12839,// 14
													15407,// 15
													18488,
													22186,
													26623,
													31000,
													36000,
													41000,
													46000,
													51000,
													56000,
													61000,
													66000,
													71000,
													76000,
													81000,
													86000,
													91000,
													96000,
													101000,
													106000,
													111000,
													116000,
													121000,
													126000,
													131000,
													136000,
													141000,
													146000,
													151000,
													156000,
													161000,
													166000,
													171000,
													176000,
													181000,
													186000,
													191000,
													196000,
													201000,
													206000,
													211000,
													216000,
													221000,
													226000,
													231000,
													236000,
													241000,
													246000,
													251000,
													256000,
													261000,
													266000,
													271000,
													276000,
													281000,
													286000,
													291000,
													296000,
													301000,
													306000,
													311000,
													316000,
													321000,
													326000,
													331000,
													336000,
													341000,
													346000,
													351000,
													356000,
													361000,
													366000,
													371000,
													376000,
													381000};

    /// <summary>
    /// Entry i is 20*(i+1). STATE_LUCK adds 100 to it.
    /// </summary>
    public static long[] DATA_LUCK = new long[50] {	20, // 0
													40,
													60,
													80,
													100,
													120,
													140,
													160,
													180,
													200,
													220,
													240,
													260,
													280,
													300,
													320,
													340,
													360,
													380,
													400,
													420,
													440,
													460,
													480,
													500,
													520,
													540,
													560,
													580,
													600,
													620,
													640,
													660,
													680,
													700,
													720,
													740,
													760,
													780,
													800,
													820,
													840,
													860,
													880,
													900,
													920,
													940,
													960,
													980,
													1000};

    /// <summary>
    /// Entry i is 20*(i+1), indexed by helmet level.
    /// </summary>
    public static long[] DATA_CRT = new long[40] {	20, // 0  투구
													40,
													60,
													80,
													100,
													120,
													140,
													160,
													180,
													200,
													220,
													240,
													260,
													280,
													300,
													320,
													340,
													360,
													380,
													400,
													420,
													440,
													460,
													480,
													500,
													520,
													540,
													560,
													580,
													600,
													620,
													640,
													660,
													680,
													700,
													720,
													740,
													760,
													780,
													800};

    /// <summary>
    /// Entry i is i+1, indexed by wing level.
    /// </summary>
    public static long[] DATA_PUSH = new long[50] {  1, // 0
													2,
													3,
													4,
													5,
													6,
													7,
													8,
													9,
													10,
													11,
													12,
													13,
													14,
													15,
													16,
													17,
													18,
													19,
													20,
													21,
													22,
													23,
													24,
													25,
													26,
													27,
													28,
													29,
													30,
													31,
													32,
													33,
													34,
													35,
													36,
													37,
													38,
													39,
													40,
													41,
													42,
													43,
													44,
													45,
													46,
													47,
													48,
													49,
													50};

    /// <summary>
    /// Entry i is 20*(i+1), indexed by shoes level.
    /// </summary>
    public static long[] DATA_SKILL = new long[40] {	20, // 0  신발
													40,
													60,
													80,
													100,
													120,
													140,
													160,
													180,
													200,
													220,
													240,
													260,
													280,
													300,
													320,
													340,
													360,
													380,
													400,
													420,
													440,
													460,
													480,
													500,
													520,
													540,
													560,
													580,
													600,
													620,
													640,
													660,
													680,
													700,
													720,
													740,
													760,
													780,
													800};

    // 무기 업그레이드
    public static long getUpgradeGold(int nLevel)
    {
        // Upgrade price grows by 1.2 per level up to 10, by 1.3 per level from 11 to 15, and by
        // 1.4 per level after that. Level 10 gives about 1857, and level 12 about 1857*1.69 =
        // 3139. Float math and truncation can shift the result by one.
        long tGold = (long)(300 * Mathf.Pow(1.2f, nLevel));
        if (nLevel > 15)
        {
            tGold = (long)(300 * Mathf.Pow(1.2f, 10) * Mathf.Pow(1.3f, 5) * Mathf.Pow(1.4f, nLevel - 15));
        }
        else if (nLevel > 10)
        {
            tGold = (long)(300 * Mathf.Pow(1.2f, 10) * Mathf.Pow(1.3f, nLevel - 10));
        }

        // For the one ranking ID compared here, the tiered price is replaced by 500*3^level.
        if (DEF.gRankingID == "test_user")
        {
            tGold = (long)(500 * Mathf.Pow(3, nLevel));
        }

        return tGold;
    }

    /// <summary>
    /// Sell price is 20% of the upgrade price, truncated, so level 10 gives about 371.
    /// </summary>
    public static long getSellGold(int nLevel)
    {
        return (long)(getUpgradeGold(nLevel) * 0.2f);
    }

    /// <summary>
    /// Builds a colored tooltip. The bracketed color tags open a color, and "[-]" closes it.
    /// nFocusLevel must be a valid column of RootGlobal.WEAPON_NAME.
    /// </summary>
    public static string getWeaponText(WEAPON nWeapon, int nFocusLevel)
    {
        // 무기 
        int tMaxLevel = GetListWeapon(nWeapon)[0];
        // Slot 0 is the highest owned level, so the gap is how far the focused item sits below the
        // top item.
        int tWeaponGap = tMaxLevel - nFocusLevel;

        m_TempStr.Remove(0, m_TempStr.Length);

        m_TempStr.Append("[ffdd00]");
        m_TempStr.Append(RootGlobal.WEAPON_NAME[(int)nWeapon, nFocusLevel]);
        m_TempStr.Append("[-]\n");

        // Gap 0 means the focused item is the top item, so its own stat is shown, followed by the
        // total ownership bonus.
        if (tWeaponGap == 0)
        {
            switch (nWeapon)
            {
                case WEAPON.ARROW:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_ATT].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_ATT(nFocusLevel, false).ToString());
                    }
                    break;
                case WEAPON.BOW:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_SPD].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_SPD(nFocusLevel, false).ToString());
                    }
                    break;
                case WEAPON.SHOES:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_SKILL_LEVEL].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_SKILL(nFocusLevel, false).ToString());
                    }
                    break;
                case WEAPON.HELMET:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_LUCK].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_LUCK(nFocusLevel, false).ToString());
                        // For helmets the bonus percent appears after the luck line and again
                        // after the crit line, because the shared bonus append below also runs.
                        m_TempStr.Append("[68FF00FF] ( +");
                        m_TempStr.Append(BonusHaveWeaponTotal(nWeapon).ToString());
                        m_TempStr.Append("% )[-]");
                        m_TempStr.Append("\n");
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_CRT].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_CRT(nFocusLevel, false).ToString());
                    }
                    break;
                case WEAPON.ARMOR:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_HP].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_HP(nFocusLevel, false).ToString());
                    }
                    break;
                case WEAPON.WING:
                    {
                        m_TempStr.Append(RootGlobal.TEXT[(int)RootGlobal.LABEL.STATE_PUSH].ToString());
                        m_TempStr.Append(" ");
                        m_TempStr.Append(STATE_PUSH(nFocusLevel, false).ToString());
                    }
                    break;
            }

            m_TempStr.Append("[68FF00FF] ( +");
            m_TempStr.Append(BonusHaveWeaponTotal(nWeapon).ToString());
            m_TempStr.Append("% )[-]");
        }
        else
        {
            // For a lower item, the text shows the share it adds to the top item. For example, top
            // level 5 and focus level 3 give a gap of 2 and "+8%".
            float tBonus = BonusHaveWeapon(tWeaponGap);
            m_TempStr.Append("[FFFFFFFF][보유 능력][-]\n");
            m_TempStr.Append("[68FF00FF]");
            m_TempStr.Append(RootGlobal.WEAPON_NAME[(int)nWeapon, tMaxLevel]);
            m_TempStr.Append(" +");
            m_TempStr.Append(tBonus.ToString());
            m_TempStr.Append("%");
        }

        return m_TempStr.ToString();
    }

    public static string getWeaponLevelText(long nStage)
    {
        return string.Empty;
    }

    /// <summary>
    /// SPD, SKILL_LEVEL and PUSH add their state points directly. Every other state adds 10% per
    /// point and truncates. For example, HP 1000 with 2 points gives 1000*(100+20)/100 = 1200.
    /// </summary>
    public static long SetHeroState(RootGlobal.LABEL nState, long nValue, bool nOther = false)
    {
        long rtValue = nValue;
        if (nState == RootGlobal.LABEL.STATE_SPD || nState == RootGlobal.LABEL.STATE_SKILL_LEVEL || nState == RootGlobal.LABEL.STATE_PUSH)
        {
            if (nOther)
            {
                rtValue += pop_pvp.gOtherSTATE[(int)nState];
            }
            else
            {
                rtValue += DEF.STATE((int)nState);
            }

            return rtValue;
        }

        // Multiplying before the division by 100 keeps integer precision.
        if (nOther)
            rtValue *= 100 + pop_pvp.gOtherSTATE[(int)nState] * 10;
        else
            rtValue *= 100 + DEF.STATE((int)nState) * 10;

        return rtValue / 100;
    }

    /// <summary>
    /// Level offered from DEF.gPetOpen, 2 higher when nGatcha is set, and capped at MAX_LEVEL. For
    /// example, 19 with nGatcha gives 21, which is capped to 20.
    /// </summary>
    public static int getWeaponLevel(bool nGatcha = false)
    {
		int rtValue = DEF.gPetOpen;
		if(nGatcha)
		{
			rtValue = 2 + DEF.gPetOpen;
		}
        rtValue = rtValue > DEF_Balancing_Weapon.MAX_LEVEL ? DEF_Balancing_Weapon.MAX_LEVEL : rtValue;
		return rtValue;
    }

    /// <summary>
    /// Adds BonusHaveWeapon(top - i) once for each distinct owned level i below the top. Duplicate
    /// levels and the top level itself add nothing.
    /// </summary>
    public static float BonusHaveWeaponTotal(WEAPON nWeapon)
    {
        float rtValue = 0;

        // An empty list gives -1 here, so the loop does not run and the total is 0.
        int tFind = GetListWeapon(nWeapon)[0];

        for (int i = 0; i <= tFind - 1; ++i)
        {
            for (int j = 0; j < GetListWeapon(nWeapon).Length; ++j)
            {
                if (GetListWeapon(nWeapon)[j] == i)
                {
                    // Example: for levels 4, 3, 3, 1 the top is 4. Level 1 has gap 3 and adds 6.
                    // Level 3 has gap 1 and adds 10. The total is 16.
                    rtValue += BonusHaveWeapon(tFind - i);
                    break;
                }
            }
        }

        return rtValue;
    }

    /// <summary>
    /// Percent bonus for an owned item nWeaponGab levels below the top. Gaps 1 to 5 give 10, 8, 6,
    /// 4, 2. Gap 6 gives 1.
    /// </summary>
    public static float BonusHaveWeapon(int nWeaponGab)
    {
        float rtValue = 10 - 2 * (nWeaponGab - 1);

        if (nWeaponGab <= 6)
        {
            // Gap 6 would give 0 by the formula, so it is raised to 1.
            rtValue = rtValue <= 0.0f ? 1.0f : rtValue;
        }
        else if (nWeaponGab <= 10)
        {
            // Gaps 7 to 10 step down from about 0.8 to about 0.2.
            rtValue = 1 - 0.2f * (nWeaponGab - 6);
        }

        // Gaps above 10 make the formula negative, so they are clamped to 0.
        rtValue = rtValue < 0.0f ? 0.0f : rtValue;

        return rtValue;
    }

    /// <summary>
    /// Lowest top level across the six kinds. An empty kind contributes -1, which makes the result
    /// -1.
    /// </summary>
    public static int getSetLevel()
    {
        int rtValue = 0;

        for (int i = 0; i < 6; ++i)
        {
            if (i == 0)
            {
                rtValue = GetListWeapon((WEAPON)i)[0];
            }
            else if (rtValue > GetListWeapon((WEAPON)i)[0])
            {
                rtValue = GetListWeapon((WEAPON)i)[0];
            }
        }

        return rtValue;
    }

    /// <summary>
    /// Counts the kinds whose top level is at least nIndex.
    /// </summary>
    public static int getSetIngCount(int nIndex)
    {
        int rtValue = 0;

        for (int i = 0; i < 6; ++i)
        {
            if (nIndex <= GetListWeapon((WEAPON)i)[0])
            {
                ++rtValue;
            }
        }

        return rtValue;
    }

    /// <summary>
    /// Builds "pet_&lt;index+1&gt;", so index 0 gives "pet_1".
    /// </summary>
    public static string getPetSprite(int nIndex)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("pet_");
        m_TempStr.Append((nIndex + 1).ToString());
        return m_TempStr.ToString();
    }

    /// <summary>
    /// Shared builder, cleared at the start of each use. A method that is building into it must not
    /// call another method that uses it, or the text would be overwritten.
    /// </summary>
    public static StringBuilder m_TempStr = new StringBuilder();
}
