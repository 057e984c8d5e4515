/*
 * Keeps the player's and the opponent's hero and hero-weapon state, and turns a hero's level, plus
 * and star into stats, prices, labels and Spine attachments. Init must run first. It builds the
 * hero and weapon arrays, using gLoadData and gLoadWeaponData when they are non-empty, and it
 * fills PLUS_BOUNCE and LEVEL_BOUNCE, which the stat formulas divide by and cap with. Most queries
 * take nOther to pick the PVP arrays instead of the player's. ATTACK and HP interpolate between
 * DEF_Balancing_Weapon rows and then add weapon, artifact and mission bonuses. CRITICAL and the
 * IsChange_ methods build on them, and all text builders share m_TempStr.
 */
using System.Text;
using UnityEngine;

public class DEF_Balancing_Hero
{

    /// <summary>
    /// The per-hero switch tables below define indices 0 to 23, which is 24 heroes, while the state
    /// arrays hold MAX_HERO entries, so indices 24 to 99 fall to each table's default.
    /// </summary>
    public static int LOCK_HERO_COUNT = 24;

    /// <summary>
    /// Save string for gHeroInfo in MakeData's format, one "LEVEL,PLUS,STAR/" group per hero. Init
    /// parses it only when it is non-empty, so it must be set before Init runs. When it is empty,
    /// every hero starts at zeros.
    /// </summary>
    public static string gLoadData       = string.Empty;
    /// <summary>
    /// Save string for gHeroWeaponInfo in MakeWeaponData's format: every Index, a slash, then every
    /// Focus, each number followed by a comma. Init parses it only when it is non-empty; otherwise
    /// each pool entry is a new struct_hero_weapon.
    /// </summary>
    public static string gLoadWeaponData = string.Empty;

    /// <summary>
    /// The player's heroes, one entry per hero index. getHero returns these objects themselves, so
    /// LEVEL_UP and PLUS_UP change them in place. The += on getHero(...).LEVEL only compiles
    /// because struct_hero is a reference type. LoadData and MakeData walk all 100 entries.
    /// </summary>
    public static struct_hero[]        gHeroInfo       = new struct_hero[100];
    /// <summary>
    /// The opponent's heroes, chosen wherever nOther is true. Init always resets them to level,
    /// plus and star 0, and no member of this class loads them from a string.
    /// </summary>
    public static struct_hero[]        gHeroPVPInfo    = new struct_hero[100];
    /// <summary>
    /// The player's weapon pool of 100 entries; IsEmpty marks free ones. ADD_HeroWeapon fills the
    /// first free entry, and the weapon in a hero's slot is found by scanning for IsHave(hero,
    /// slot). struct_hero_weapon is a reference type, since ADD_HeroWeapon can return null.
    /// </summary>
    public static struct_hero_weapon[] gHeroWeaponInfo = new struct_hero_weapon[100];
    /// <summary>
    /// The opponent's weapon pool, 36 entries, returned by GetHeroWeaponList when nOther is true.
    /// Init replaces every entry with a new struct_hero_weapon on each call.
    /// </summary>
    public static struct_hero_weapon[] gHeroPVPWeaponInfo = new struct_hero_weapon[36];

    /// <summary>
    /// One buffer shared by every string builder in this class. Each builder clears it with
    /// Remove(0, Length) before appending and returns ToString, which is a separate string, so
    /// earlier results stay valid. A builder must finish before another one starts, or their text
    /// would mix.
    /// </summary>
    public static StringBuilder m_TempStr = new StringBuilder();

    /// <summary>
    /// Per-star cap on PLUS, indexed by star 0 to 5 after clamping. Init sets it to 10, 15, 20, 25,
    /// 30, 35. ATTACK, HP and getAttackBasic divide by these values, so before Init fills them the
    /// long division in ATTACK and HP throws DivideByZeroException.
    /// </summary>
    public static int[] PLUS_BOUNCE        = new int[6];
    /// <summary>
    /// Per-star cap on LEVEL, indexed by star 0 to 5, which Init sets to the same 10, 15, 20, 25,
    /// 30, 35. LEVEL_UP clamps to it. getAttackBasic uses it both as the level weight and, plus 10,
    /// as the level count at each star's end point.
    /// </summary>
    public static int[] LEVEL_BOUNCE       = new int[6];
    /// <summary>
    /// Six counts, one per star index 0 to 5, which Init sets to 20, 40, 60, 80, 100 and 150.
    /// </summary>
    public static int[] NEED_COLORBALL_COUNT = new int[6];

    /// <summary>
    /// Role of a hero as HeroJob assigns it. getJobText picks a colour tag and a word from it, and
    /// IsWARRIOR and IsDEFENDE test it.
    /// </summary>
    public enum JOB
    {
        WARRIOR = 0,
        ARCHER,
        MAGIC,
        DEFENDER,
        /// <summary>
        /// Only hero 23 has this job, and getJobText writes no colour tag and no job word for it.
        /// </summary>
        BOOM
    }

    /// <summary>
    /// Damage kind from HeroJobSort. Values start at 1. MULTI is returned only for indices outside
    /// 0 to 23, because every listed hero is PYSIC or MAGIC.
    /// </summary>
    public enum JOB_SORT
    {
        MAGIC = 1,
        PYSIC,
        MULTI
    }

    /// <summary>
    /// Kind of a hero weapon, and of each slot in getHeroWeaponSort. The values 0 to 5 also select
    /// one of six names and texts per set in getName and getText. Plus 1, they form the second
    /// number in getHeroWeaponIconSprite.
    /// </summary>
    public enum WEAPON
    {
        /// <summary>
        /// getWeaponBaseSprite returns an empty string for this value, and GetWeaponValue returns 0
        /// for it.
        /// </summary>
        EMPTY = -1,
        ATT = 0,
        HP,
        SPD,
        ENERGY,
        PUSH,
        CRT
    }

    /// <summary>
    /// Weapon set. GetWeaponValue multiplies most kinds by 1, 2 or 3 for SET1 to SET3, and the
    /// value plus 1 is the first number in the icon sprite name.
    /// </summary>
    public enum WEAPON_SET
    {
        /// <summary>
        /// GetWeaponValue gives this a multiplier of 1, the same as SET1. getHeroWeaponIconSprite
        /// writes it as 0.
        /// </summary>
        EMPTY = -1,
        SET1 = 0,
        SET2,
        SET3
    }

    /// <summary>
    /// The hero whose team arrow each HeroTeamArrow branch draws. Heroes 5, 7, 19 and the loop
    /// attackers (IsLoopAttackHero) fire no team arrow; heroes 0, 10, 12 and 20 take the default branch.
    /// </summary>
    public enum PAWN
    {
        SWORDSMAN = 3,      // invisible melee box: hero 3 "attacks with a sword" (HERO_SKILL[3,0])
        HAMMER = 1,         // slow big blast, sprite 1: hero 1's palm wind ("장풍", like hero 11)
        LANCE = 2,          // fast thrown sprite 2: hero 2 throws shuriken non-stop (0.2 s)
        ARCHER = 6,         // lobbed shot, sprite 3: hero 6 (weak; 12 is the other gunner)
        BOMBER = 4,         // rocket: hero 4, whose arrow explodes in CrashTeamArrow
        HEALER = 17,        // no sprite, starts at x = 0: hero 17, the angel (attack 0; loop attacker)
        WIZARD = 15,        // art changes at star 4: hero 15's area x2 at star 4 (CrashTeamArrow)
        ICE = 21,           // ice sprite 7: hero 21 (snow; loop attacker)
        SUMMONER = 13,      // reads m_Skill: only hero 13 fires skill arrows (Hero14_Skill)
        THUNDER = 11,       // grows at star 1: hero 11's area x2 at star 1 (CrashTeamArrow)
        VAMPIRE = 16,       // passes by until no archer/magic is left: hero 16 aims at ranged first
        JUGGLER = 18,       // fastest missile: hero 18 fires missiles very fast, non-stop
        WIZARDSFARM = 14    // invisible slam after 40 ticks: hero 14's palm slam (3 s attack)
    }

    /// <summary>
    /// Hero index constants. Each number in a name is one more than the index, so HERO1 is index 0
    /// and HERO24 is index 23. The same index-plus-1 numbering appears in sprite names and Spine
    /// folder names below.
    /// </summary>
    public const int HERO1_BROTHER = 0;
    public const int HERO2_JANGPUNG = 1;
    public const int HERO3_NINJA = 2;
    public const int HERO4_SISTER = 3;
    public const int HERO5_AIRPLAIN_BOY = 4;
    public const int HERO6_DEFENDER_JAEMS = 5;
    public const int HERO7_ARMY_OBBA = 6;
    public const int HERO8_HEART = 7;
    public const int HERO9_FOOTBALL = 8;
    public const int HERO10_SKELETON = 9;
    public const int HERO11_ACCESSIN = 10;
    public const int HERO12_SCREAM = 11;
    public const int HERO13_NICOLGUNNER = 12;
    public const int HERO14_STRONGSISTER = 13;
    public const int HERO15_GORILA = 14;
    public const int HERO16_HOIT = 15;
    public const int HERO17_ROBOTDODO = 16;
    public const int HERO18_ANGELGIRL = 17;
    public const int HERO19_FUTUREGIRL = 18;
    public const int HERO20_DOLSIM = 19;
    public const int HERO21_MARIO = 20;
    public const int HERO22_SNOWTIER = 21;
    public const int HERO23_BITCOIN = 22;
    public const int HERO24_CRAZY_DOOL = 23;

    /// <summary>
    /// Size of gHeroInfo and gHeroWeaponInfo. Several formulas below also use it simply as the
    /// number 100.
    /// </summary>
    public const int MAX_HERO = 100;

    /// <summary>
    /// Resets the PVP arrays, builds the player's heroes and weapons from the save strings or as
    /// new, then fills the three star tables. Nothing called earlier in Init reads those tables, so
    /// filling them last is safe for Init itself. Calling Init again rebuilds gHeroInfo from
    /// gLoadData, so in-memory changes not written back into that string are lost.
    /// </summary>
    public static void Init()
    {

        // PVP heroes always start at level, plus and star 0, the same values a new save gets.
        for (int i = 0; i < gHeroPVPInfo.Length; i++)
        {
            gHeroPVPInfo[i] = new struct_hero();
            // getHeroWeaponSort gives each entry its slot layout, including indices 24 to 99,
            // which receive the default one-of-each-kind layout.
            gHeroPVPInfo[i].Init(i, 0, 0, 0, getHeroWeaponSort(i));
        }

        for (int i = 0; i < gHeroPVPWeaponInfo.Length; i++)
        {
            gHeroPVPWeaponInfo[i] = new struct_hero_weapon();
        }

        // An empty save string means every player hero starts at level, plus and star 0.
        if (gLoadData.Length == 0)
        {
            for (int i = 0; i < gHeroInfo.Length; i++)
            {
                gHeroInfo[i] = new struct_hero();
                gHeroInfo[i].Init(i, 0, 0, 0, getHeroWeaponSort(i));
            }
        }
        else
            LoadData(gLoadData);

        // Weapons load independently of heroes, so a hero save with no weapon save still gives an
        // empty weapon pool.
        if (gLoadWeaponData.Length == 0)
        {
            // Every pool entry becomes a fresh struct_hero_weapon, which ADD_HeroWeapon later
            // finds through IsEmpty.
            for (int i = 0; i < gHeroWeaponInfo.Length; i++)
                gHeroWeaponInfo[i] = new struct_hero_weapon();
        }
        else
            LoadDataHerosWeapon(gLoadWeaponData);

        // PLUS_BOUNCE ends up as 10, 15, 20, 25, 30, 35. The first three come from the index
        // constants HERO11_ACCESSIN, HERO16_HOIT and HERO21_MARIO, whose values are 10, 15 and 20.
        PLUS_BOUNCE[0] = HERO11_ACCESSIN;
        PLUS_BOUNCE[1] = HERO16_HOIT;
        PLUS_BOUNCE[2] = HERO21_MARIO;
        PLUS_BOUNCE[3] = 25;
        PLUS_BOUNCE[4] = 30;
        PLUS_BOUNCE[5] = 35;

        // LEVEL_BOUNCE gets the same six values. Both arrays are divisors in ATTACK, HP and
        // getAttackBasic, so their entries must stay above zero.
        LEVEL_BOUNCE[0] = HERO11_ACCESSIN;
        LEVEL_BOUNCE[1] = HERO16_HOIT;
        LEVEL_BOUNCE[2] = HERO21_MARIO;
        LEVEL_BOUNCE[3] = 25;
        LEVEL_BOUNCE[4] = 30;
        LEVEL_BOUNCE[5] = 35;

        // NEED_COLORBALL_COUNT ends up as 20, 40, 60, 80, 100, 150, again taking its numbers from
        // HERO21_MARIO and MAX_HERO.
        NEED_COLORBALL_COUNT[0] = HERO21_MARIO;
        NEED_COLORBALL_COUNT[1] = 40;
        NEED_COLORBALL_COUNT[2] = 60;
        NEED_COLORBALL_COUNT[3] = 80;
        NEED_COLORBALL_COUNT[4] = MAX_HERO;
        NEED_COLORBALL_COUNT[5] = 150;
    }

    /// <summary>
    /// Parses a MakeData string. Groups are separated by slashes, one per hero, and each holds
    /// three comma-separated integers passed to struct_hero.Init in the order MakeData writes them:
    /// LEVEL, PLUS, STAR. Example: "5,2,1/0,0,0/..." gives hero 0 the numbers 5, 2, 1. Fewer than
    /// 100 groups throws IndexOutOfRangeException, and a non-number throws FormatException from
    /// int.Parse.
    /// </summary>
    public static void LoadData(string nText)
    {
        // Split keeps empty segments, so the slash after the last hero produces an empty 101st
        // segment that the loop never reaches.
        string[] tArray = nText.Split('/');
        for (int i = 0; i < gHeroInfo.Length; i++)
        {
            // Only the first three comma-separated values of a group are read; extra values are
            // ignored.
            string[] nData = tArray[i].Split(',');

            gHeroInfo[i] = new struct_hero();
            // Each hero is replaced by a new object, so references taken from getHero before the
            // load keep pointing at the old data.
            gHeroInfo[i].Init(i, int.Parse(nData[0]), int.Parse(nData[1]), int.Parse(nData[2]), getHeroWeaponSort(i));
        }
    }

    /// <summary>
    /// Serializes gHeroInfo for LoadData. For each of the 100 heroes it writes LEVEL, PLUS and STAR
    /// separated by commas, with a slash after every hero, the last included. Example: a hero at
    /// level 3, plus 1, star 0 contributes "3,1,0/".
    /// </summary>
    public static string MakeData()
    {
        // Clears the shared buffer so text from an earlier builder does not end up in the save.
        m_TempStr.Remove(0, m_TempStr.Length);
        for (int i = 0; i < gHeroInfo.Length; i++)
        {
            m_TempStr.Append(gHeroInfo[i].LEVEL.ToString());
            m_TempStr.Append(",");

            m_TempStr.Append(gHeroInfo[i].PLUS.ToString());
            m_TempStr.Append(",");

            m_TempStr.Append(gHeroInfo[i].STAR.ToString());
            // The slash after every group, the last one included, is why LoadData sees one empty
            // trailing group.
            m_TempStr.Append("/");
        }

        return m_TempStr.ToString();
    }

    /// <summary>
    /// Parses a MakeWeaponData string. Part 0, before the slash, holds one number per pool entry,
    /// and part 1 holds a second number per entry. Entry i gets the i-th number of each list
    /// through Load; with "7,-1,.../3,-1,...", entry 0 receives 7 and 3. Each list needs at least
    /// 100 numbers, and a string with no slash throws on tArray[1].
    /// </summary>
    public static void LoadDataHerosWeapon(string nText)
    {
        string[] tArray = nText.Split('/');
        string[] TArray1 = tArray[0].Split(',');
        // The trailing comma in each list makes an empty last element, which is never read because
        // only 100 are used.
        string[] TArray2 = tArray[1].Split(',');

        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            // Replacing rather than reusing each entry means struct_hero_weapon references taken
            // before the load no longer belong to the pool.
            gHeroWeaponInfo[i] = new struct_hero_weapon();
            gHeroWeaponInfo[i].Load(int.Parse(TArray1[i]), int.Parse(TArray2[i]));
        }
    }

    /// <summary>
    /// Writes every weapon's Index, each followed by a comma, then one slash, then every Focus,
    /// each followed by a comma. This is the layout LoadDataHerosWeapon reads. With two entries of
    /// Index 5, 0 and Focus -1, 2, it would give "5,0,/-1,2,"; the real pool gives 100 of each.
    /// </summary>
    public static string MakeWeaponData()
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            m_TempStr.Append(gHeroWeaponInfo[i].Index.ToString());
            m_TempStr.Append(",");
        }

        // The single slash divides the two lists; no slash follows the Focus list.
        m_TempStr.Append("/");
        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            m_TempStr.Append(gHeroWeaponInfo[i].Focus.ToString());
            m_TempStr.Append(",");
        }
        return m_TempStr.ToString();
    }

    /// <summary>
    /// Returns the opponent pool when nOther is true and the player's pool otherwise. Every weapon
    /// lookup that takes nOther goes through here.
    /// </summary>
    public static struct_hero_weapon[] GetHeroWeaponList(bool nOther)
    {
        if (nOther)
            return gHeroPVPWeaponInfo;
        else
            return gHeroWeaponInfo;
    }

    /// <summary>
    /// Creates a weapon in the first empty entry of the player's pool and returns that entry
    /// itself, so later changes to it show in the pool. Returns null when none of the 100 entries
    /// is empty, so callers must check before using the result.
    /// </summary>
    public static struct_hero_weapon ADD_HeroWeapon(WEAPON nWeapon, WEAPON_SET nSet, int nGrade, int nPlus)
    {
        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            if (gHeroWeaponInfo[i].IsEmpty())
            {
                gHeroWeaponInfo[i].Create(nWeapon, nSet, nGrade, nPlus);
                return gHeroWeaponInfo[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the pool position of the first weapon whose IsHave(nHero, nSlot) is true, or -1 when
    /// there is none. The result is a position in the chosen pool, not the weapon's Index value;
    /// getHeroListNetworkData converts it through .Index.
    /// </summary>
    public static int getHeroWeapon(int nHero, int nSlot, bool nOther)
    {
        // Scans in pool order, so if several weapons answer IsHave for the same hero and slot, the
        // lowest position wins.
        for (int i = 0; i < GetHeroWeaponList(nOther).Length; i++)
            if (GetHeroWeaponList(nOther)[i].IsHave(nHero, nSlot))
                return i;
        return -1;
    }

    /// <summary>
    /// Searches the player's pool for a weapon of set nSet in two passes. The first pass needs the
    /// exact set and kind together with a negative Focus. If nothing matches, the second pass
    /// returns the first non-empty weapon of that set, whatever its kind or Focus. Returns -1 only
    /// when the set has no weapon at all.
    /// </summary>
    public static int getHeroWeaponFirstHave(WEAPON_SET nSet, WEAPON nWeapon)
    {
        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            if (gHeroWeaponInfo[i].IsEmpty())
                continue;

            if (gHeroWeaponInfo[i].SET() == nSet && gHeroWeaponInfo[i].SORT() == nWeapon)
                if (gHeroWeaponInfo[i].Focus < 0)
                    return i;
        }

        // Fallback pass: it matches on the set alone, so it can return a weapon whose Focus is not
        // negative or whose kind differs from nWeapon.
        for (int i = 0; i < gHeroWeaponInfo.Length; i++)
        {
            if (gHeroWeaponInfo[i].IsEmpty())
                continue;

            if (gHeroWeaponInfo[i].SET() == nSet)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// No bounds check: nIndex must be a valid position in the player's pool, such as a
    /// non-negative result of getHeroWeapon or getHeroWeaponFirstHave.
    /// </summary>
    public static void SetOn_HeroWeapon(int nIndex, int nHero, int nSlot)
    {
        gHeroWeaponInfo[nIndex].SetOn(nHero, nSlot);
    }

    /// <summary>
    /// Returns the stored hero object, not a copy, from the PVP array when nOther is true. Changes
    /// made through the result stay in the array. nIndex must be 0 to 99.
    /// </summary>
    public static struct_hero getHero(int nIndex, bool nOther = false)
    {
        if (nOther)
            return gHeroPVPInfo[nIndex];
        else
            return gHeroInfo[nIndex];

    }

    /// <summary>
    /// Coin cost of the next level for the player's hero: a base plus a per-level step, both
    /// growing with star. Star 0 costs 1000 + 100 x level, star 1 costs 3000 + 300 x level, and
    /// star 5 and above cost 400000 + 40000 x level. Example: star 2, level 7 gives 10000 + 7000 =
    /// 17000.
    /// </summary>
    public static long getCoinNeedToLevelUP(int nHero)
    {
        int nStar = getHero(nHero, false).STAR;
        // This starting value survives only for a negative star, because star 5 and above are
        // covered by the last branch.
        long nValue = 10000000000;

        if (nStar == 0)
        {
            nValue = 1000 + getHero(nHero, false).LEVEL * 100;
        }
        else if (nStar == 1)
        {
            nValue = 3000 + getHero(nHero, false).LEVEL * 300;
        }
        else if (nStar == 2)
        {
            nValue = 10000 + getHero(nHero, false).LEVEL * 1000;
        }
        else if (nStar == 3)
        {
            nValue = 30000 + getHero(nHero, false).LEVEL * 3000;
        }
        else if (nStar == 4)
        {
            nValue = 100000 + getHero(nHero, false).LEVEL * 10000;
        }
        else if (nStar >= 5)
        {
            nValue = 400000 + getHero(nHero, false).LEVEL * 40000;
        }

        // The ranking ID "demo_tester" multiplies the cost by 1000 after the star formula, so star
        // 0, level 0 costs 1000000 there.
        if (DEF.gRankingID == "demo_tester")
            nValue = nValue * 1000;

        return nValue;
    }

    public static long getSoulNeedToLevelUP(int nHero)
    {
        return 0;
    }

    /// <summary>
    /// Cash cost of a plus upgrade, with MAX_HERO supplying the number 100. When nSelect is true
    /// the cost is 200 + 100 x this hero's star, so star 3 gives 500. Otherwise it is 100 + 100 x
    /// the highest star among opened heroes, taken from getMaxHeroStar.
    /// </summary>
    public static long getCashNeedToPlusUP(bool nSelect, int nHero)
    {
        if (nSelect)
        {
            int nStar = getHero(nHero, false).STAR;
            return 200 + MAX_HERO * nStar;
        }
        else
        {
            return MAX_HERO + MAX_HERO * getMaxHeroStar;
        }
    }

    /// <summary>
    /// 1000 per star step: star 0 costs 1000 and star 4 costs 5000.
    /// </summary>
    public static long getCashNeedToGradeUP(int nHero)
    {
        return 1000 * (getHero(nHero, false).STAR + 1);
    }

    /// <summary>
    /// Picked from DEF.gHeroOpenStarting: 300 when it is 1, 500 when it is 2, and 1000 for any
    /// other value, 0 and negatives included.
    /// </summary>
    public static long SLOT_OPEN_PRICE
    {
        get { if (DEF.gHeroOpenStarting == 1) return 300; if (DEF.gHeroOpenStarting == 2) return 500;  return 1000; }
    }

    /// <summary>
    /// Price table by hero index. Indices 0, 1 and 3 have negative entries. Any index not listed,
    /// including negatives and 25 or more, gets 100000. The demo_tester ID triples the result, so
    /// hero 9 costs 6000 instead of 2000.
    /// </summary>
    public static int getBuyPrice(int nHero)
    {
        int price = 0;
        switch (nHero)
        {
            case 0: price = -200; break;
            case 1: price = -5000; break;
            case 2: price = 200; break;
            case 3: price = -5000; break;
            case 4: price = 500; break;
            case 5: price = 1000; break;
            case 6: price = 1000; break;
            case 7: price = 1000; break;
            case 8: price = 1000; break;
            case 9: price = 2000; break;
            case 10: price = 3000; break;
            case 11: price = 3000; break;
            case 12: price = 3000; break;
            case 13: price = 3000; break;
            case 14: price = 3000; break;
            case 15: price = 3000; break;
            case 16: price = 3000; break;
            case 17: price = 3000; break;
            case 18: price = 3000; break;
            case 19: price = 3000; break;
            case 20: price = 5000; break;
            case 21: price = 5000; break;
            case 22: price = 5000; break;
            case 23: price = 5000; break;
            case 24: price = 5000; break;
            default: price = 100000; break;
        }

        if (DEF.gRankingID == "demo_tester")
            price = price * 3;

        return price;
    }

    /// <summary>
    /// Stage number from which a hero counts as available: 0 for hero 0, then 5, 10, 20, 30, 40,
    /// and steps of 20 up to 400 for hero 23. Every other index returns 100000, which keeps
    /// IsNewCharactor false unless DEF.HeroBestHeroMode is at least that large.
    /// </summary>
    public static int OpenStage(int nHero)
    {
        switch (nHero)
        {
            case 0: return 0;
            case 1: return 5;
            case 2: return 10;
            case 3: return 20;
            case 4: return 30;
            case 5: return 40;
            case 6: return 60;
            case 7: return 80;
            case 8: return 100;
            case 9: return 120;
            case 10: return 140;
            case 11: return 160;
            case 12: return 180;
            case 13: return 200;
            case 14: return 220;
            case 15: return 240;
            case 16: return 260;
            case 17: return 280;
            case 18: return 300;
            case 19: return 320;
            case 20: return 340;
            case 21: return 360;
            case 22: return 380;
            case 23: return 400;
        }
        return 100000;
    }

    public static int getEnergyFromStage()
    {
        return 10;
    }

    public static int getEnergyFromInfinite()
    {
        return 4;
    }

    public static int getEnergyMaxFromStage()
    {
        return 3000;
    }

    /// <summary>
    /// Rate by star for the player's hero: 100 at star 0 (MAX_HERO used as a number), then 90, 80,
    /// 70 and 60 for stars 1 to 4. Star 5 and above, or a negative star, get 50.
    /// </summary>
    public static int LEVEL_UP_RATE(int nHero)
    {
        int nSar = getHero(nHero, false).STAR;
        if (nSar == 0)
        {
            return MAX_HERO;
        }
        else if (nSar == 1)
        {
            return 90;
        }
        else if (nSar == 2)
        {
            return 80;
        }
        else if (nSar == 3)
        {
            return 70;
        }
        else if (nSar == 4)
        {
            return 60;
        }

        return 50;
    }

    /// <summary>
    /// True for job WARRIOR: heroes 0, 3, 10, 14 and 20, and also any index outside 0 to 23 through
    /// HeroJob's default.
    /// </summary>
    public static bool IsWARRIOR(int nHero)
    {
        if (HeroJob(nHero) == JOB.WARRIOR)
            return true;
        return false;
    }

    /// <summary>
    /// True for job DEFENDER only, which HeroJob gives to heroes 5, 8 and 21.
    /// </summary>
    public static bool IsDEFENDE(int nHero)
    {
        if (HeroJob(nHero) == JOB.DEFENDER)
            return true;
        return false;
    }

    /// <summary>
    /// The six heroes listed here, indices 5, 8, 9, 17, 21 and 22, are exactly those with a fixed
    /// base of 0 in ATTACK.
    /// </summary>
    public static bool IsLoopAttackHero(int nHero)
    {
        if (nHero == HERO6_DEFENDER_JAEMS || nHero == HERO9_FOOTBALL || nHero == HERO10_SKELETON ||
            nHero == HERO18_ANGELGIRL || nHero == HERO22_SNOWTIER || nHero == HERO23_BITCOIN)
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// Highest STAR among the first DEF.gHeroOpen player heroes. It starts from hero 0's star, so a
    /// gHeroOpen of 0 still returns hero 0's star rather than 0. Example: stars 1, 4 and 2 for
    /// three opened heroes give 4.
    /// </summary>
    public static int getMaxHeroStar
    {
        get
        {
            int nStar = getHero(0, false).STAR;
            for (int i = 0; i < DEF.gHeroOpen; i++)
            {
                if (nStar < getHero(i, false).STAR)
                    nStar = getHero(i, false).STAR;
            }
            return nStar;
        }
    }

    /// <summary>
    /// Job per hero index. Any other index falls to WARRIOR, which also makes IsWARRIOR true for it
    /// and gives it the warrior colour in getJobText.
    /// </summary>
    public static JOB HeroJob(int nHero)
    {
        switch (nHero)
        {
            case 0: return JOB.WARRIOR;
            case 1: return JOB.ARCHER;
            case 2: return JOB.ARCHER;
            case 3: return JOB.WARRIOR;
            case 4: return JOB.ARCHER;
            case 5: return JOB.DEFENDER;
            case 6: return JOB.ARCHER;
            case 7: return JOB.MAGIC;
            case 8: return JOB.DEFENDER;
            case 9: return JOB.MAGIC;

            case 10: return JOB.WARRIOR;
            case 11: return JOB.ARCHER;
            case 12: return JOB.ARCHER;
            case 13: return JOB.ARCHER;
            case 14: return JOB.WARRIOR;
            case 15: return JOB.ARCHER;
            case 16: return JOB.ARCHER;
            case 17: return JOB.MAGIC;
            case 18: return JOB.ARCHER;
            case 19: return JOB.MAGIC;

            case 20: return JOB.WARRIOR;
            case 21: return JOB.DEFENDER;
            case 22: return JOB.MAGIC;
            case 23: return JOB.BOOM;
        }

        return JOB.WARRIOR;
    }

    /// <summary>
    /// PYSIC or MAGIC for each hero 0 to 23; MULTI appears only for other indices.
    /// </summary>
    public static JOB_SORT HeroJobSort(int nHero)
    {
        switch (nHero)
        {
            case 0: return JOB_SORT.PYSIC;
            case 1: return JOB_SORT.MAGIC;
            case 2: return JOB_SORT.PYSIC;
            case 3: return JOB_SORT.PYSIC;
            case 4: return JOB_SORT.PYSIC;
            case 5: return JOB_SORT.PYSIC;

            case 6: return JOB_SORT.PYSIC;
            case 7: return JOB_SORT.MAGIC;
            case 8: return JOB_SORT.PYSIC;
            case 9: return JOB_SORT.MAGIC;
            case 10: return JOB_SORT.PYSIC;

            case 11: return JOB_SORT.MAGIC;
            case 12: return JOB_SORT.PYSIC;
            case 13: return JOB_SORT.PYSIC;
            case 14: return JOB_SORT.PYSIC;
            case 15: return JOB_SORT.MAGIC;

            case 16: return JOB_SORT.PYSIC;
            case 17: return JOB_SORT.MAGIC;
            case 18: return JOB_SORT.PYSIC;
            case 19: return JOB_SORT.MAGIC;
            case 20: return JOB_SORT.PYSIC;
            case 21: return JOB_SORT.PYSIC;
            case 22: return JOB_SORT.MAGIC;
            case 23: return JOB_SORT.PYSIC;
        }

        return JOB_SORT.MULTI;
    }
    /// <summary>
    /// Range per hero. Heroes 1, 15, 16 and 18 read their star from the array that nOther selects.
    /// Example: hero 16 has 700 at star 0, 800 at stars 1 to 3, and 1000 from star 4. Unlisted
    /// indices get 50.
    /// </summary>
    public static float ATTACK_RANGE(int nHero, bool nOther)
    {
        switch (nHero)
        {
            case 0: return 200.0f;
            case 1: return getHero(nHero, nOther).STAR <= 1 ? 500.0f : 750f;
            case 2: return 600.0f;
            case 3: return 100.0f;
            case 4: return 700.0f;
            case 5: return 150.0f;
            case 6: return 550.0f;
            case 7: return 1000.0f;
            case 8: return 150.0f;
            case 9: return 800.0f;
            case 10: return 150.0f;
            case 11: return 500.0f;
            case 12: return 700.0f;
            case 13: return 500.0f;
            case 14: return 200.0f;
            case 15: return getHero(nHero, nOther).STAR >= 1 ? 800.0f : 600.0f;
            case 16: return getHero(nHero, nOther).STAR >= 4 ? 1000.0f : getHero(nHero, nOther).STAR >= 1 ? 800.0f : 700.0f;
            case 17: return 900.0f;
            case 18: return getHero(nHero, nOther).STAR >= 4 ? 1200.0f : 1000.0f;
            case 19: return 1300.0f;
            case 20: return 150.0f;
            case 21: return 280.0f;
            case 22: return 800.0f;
            case 23: return 10.0f;
        }
        return 50.0f;
    }

    /// <summary>
    /// Attack of a hero whose level, plus and star are shifted by the nBefore values, which lets
    /// IsChange_ATTACK rate an earlier state. The shifted star is capped at 5 for table lookups but
    /// passed uncapped as nStar2, so getAttackBasic can apply its multiplier for stars 6 to 11. The
    /// per-hero base then gets the weapon, artifact and mission steps and is multiplied by 5.
    /// </summary>
    public static long ATTACK(int nHero, int nBeforeLevel, int nBeforePlus, int nBeforeStar, bool nOther)
    {
        int nLevel = getHero(nHero, nOther).LEVEL + nBeforeLevel;
        int nPlus = getHero(nHero, nOther).PLUS + nBeforePlus;
        int nStar = getHero(nHero, nOther).STAR + nBeforeStar;
        int nStar2 = getHero(nHero, nOther).STAR + nBeforeStar;
        // Only the upper end is clamped, so star plus nBeforeStar must not be negative or the
        // table lookups go out of range.
        nStar = nStar > 5 ? 5 : nStar;

        // Plus as tenths of the current star's cap, kept as a float. Plus 5 at star 0 gives 5 x 10
        // / 10 = 5.0, and plus 4 at star 1 gives 40 / 15, about 2.67.
        float fPlusValue = nPlus * 10f;
        fPlusValue /= PLUS_BOUNCE[nStar];
        long nValue = 0;

        // Table rows for this star and the next: star s reads DATA_ATT[10s] and DATA_ATT[10s +
        // 10]. Star 5 reaches index 60, so the table needs at least 61 entries.
        long nLevelMinValue = DEF_Balancing_Weapon.DATA_ATT[nStar * 10];
        long nLevelMaxValue = DEF_Balancing_Weapon.DATA_ATT[nStar * 10 + 10];
        long nLevelLevelMinValue = DEF_Balancing_Weapon.DATA_ATT[nStar * 10];
        // Moves from this star's row toward the next in proportion to plus over the cap, using
        // long division. With rows 100 and 400 at star 0 and plus 5, it gives 100 + 300 x 5 / 10 =
        // 250. Only the star 0 branch of getAttackBasic uses this value.
        nLevelLevelMinValue += (nLevelMaxValue - nLevelLevelMinValue) * nPlus / PLUS_BOUNCE[nStar];

        switch (nHero)
        {
            // Each case passes getAttackBasic a start value and two coefficients, one for plus and
            // one for level. The star checks that follow read the hero's stored STAR, not the
            // shifted star, so a before-state from IsChange_ATTACK still gets the current star's
            // multiplier. Hero 0 keeps its base at stars 0 and 1, gets x1.2 at stars 2 to 4, and
            // x1.5 from star 5.
            case 0: nValue = getAttackBasic(nHero, 200, 0.4f, 0.02f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR <= 1) { }
                else if (getHero(nHero, nOther).STAR >= 5) nValue = (long)(nValue * 1.5f);
                else nValue = (long)(nValue * 1.2f);
                break;
                
            // Hero 1 doubles from stored star 3.
            case 1: nValue = getAttackBasic(nHero, 500, 2f, 0.1f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 3) nValue *= 2;
                break;

            // Hero 2 scales by 1.1, 1.2, 1.3 and 1.5 at stars 2, 3, 4 and 5. Stars 0, 1 and
            // anything above 5 keep the base.
            case 2: nValue = getAttackBasic(nHero, 50, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR <= 1) { }
                else if (getHero(nHero, nOther).STAR <= 2) nValue = (long)(nValue * 1.1f); 
                else if (getHero(nHero, nOther).STAR <= 3) nValue = (long)(nValue * 1.2f); 
                else if (getHero(nHero, nOther).STAR <= 4) nValue = (long)(nValue * 1.3f); 
                else if (getHero(nHero, nOther).STAR <= 5) nValue = (long)(nValue * 1.5f);
                break;
                
            case 3: nValue = getAttackBasic(nHero, 100, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break; 

            case 4: nValue = getAttackBasic(nHero, 100, 0.5f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            // Heroes 5, 8, 9, 17, 21 and 22 have a base of 0. Whatever the artifact and mission
            // steps return for a value of 0 is all they receive.
            case 5: nValue = 0;
                break;

            case 6: nValue = getAttackBasic(nHero, 50, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 7: nValue = getAttackBasic(nHero, 50, 0.1f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 8: nValue = 0;
                break;

            case 9: nValue = 0;
                break;

            // Hero 10 gets x1.5 from stored star 4.
            case 10: nValue = getAttackBasic(nHero, 800, 4f, 0.3f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 4) nValue = (long)(nValue * 1.5f);
                break;

            case 11: nValue = getAttackBasic(nHero, 200, 1f, 0.05f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 12: nValue = getAttackBasic(nHero, 100, 0.5f, 0.02f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            // Hero 13 gets x1.1 at stars 1 and 2, x1.3 at stars 3 and 4, and x1.5 from star 5.
            case 13: nValue = getAttackBasic(nHero, 200, 0.4f, 0.03f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 5) nValue = (long)(nValue * 1.5f);
                else if (getHero(nHero, nOther).STAR >= 3) nValue = (long)(nValue * 1.3f);
                else if (getHero(nHero, nOther).STAR >= 1) nValue = (long)(nValue * 1.1f);
                break;

            // Hero 14 gets x1.5 from stored star 3.
            case 14: nValue = getAttackBasic(nHero, 500, 2f, 0.2f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 3) nValue = (long)(nValue * 1.5f);
                break;

            case 15: nValue = getAttackBasic(nHero, 50, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 16: nValue = getAttackBasic(nHero, 50, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 17: nValue = 0;
                break;

            case 18: nValue = getAttackBasic(nHero, 50, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 19: nValue = getAttackBasic(nHero, 250, 1f, 0.05f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 20: nValue = getAttackBasic(nHero, 750, 3f, 0.15f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 21: nValue = 0;
                break;

            case 22: nValue = 0;
                break;

            // Hero 23 uses the same start and coefficients as hero 20 and also gets x1.5 from
            // stored star 3.
            case 23: nValue = getAttackBasic(nHero, 750, 3f, 0.15f, nLevelLevelMinValue, nLevel, fPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 3) nValue = (long)(nValue * 1.5f);
                break;

            // Indices outside 0 to 23 start from 0 before the bonus steps.
            default: nValue = 0;
                break;
        }

        // ATT weapons add a percentage, so a total of 6 from GetWeaponValueTotal raises 1000 to
        // 1060. The float product is truncated by the cast to long.
        nValue = nValue + (long)(nValue * GetWeaponValueTotal(WEAPON.ATT, nHero, nOther) / 100);
        // The artifact bonus is computed from the value already raised by weapons, and the mission
        // bonus from the value after artifacts. Reordering these steps changes the results.
        nValue = nValue + DEF_Balancing_Artifact.getATTValue(nHero, nValue, nOther);
        nValue = nValue + DEF_Balancing_Hero_Mission.getHeroMissionAttackValue(nHero, nValue, nOther);

        // The x5 comes after every bonus. CRITICAL multiplies this final figure, so it carries the
        // x5 as well.
        return nValue * 5;
    }

    /// <summary>
    /// Speed value per hero. Star changes it for heroes 1, 2, 15, 16, 18 and 19; for example, hero
    /// 16 has 0.4 at stars 0 and 1, 0.3 at stars 2 to 4, and 0.2 from star 5. Unlisted indices get
    /// 100000. ATTACK_SPEED_TEXT maps these numbers to six labels.
    /// </summary>
    public static float ATTACK_SPEED(int nHero, bool nOther)
    {
        switch (nHero)
        {
            case 0: return 1;
            case 1: return getHero(nHero, nOther).STAR == 0 ? 3 : 2.4f;
            case 2: return getHero(nHero, nOther).STAR == 0 ? 0.2f : 0.18f;
            case 3: return 0.7f;
            case 4: return 5;
            case 5: return 10;
            case 6: return 1;
            case 7: return 5;
            case 8: return 10;
            case 9: return 10;
            case 10: return 2.9f;
            case 11: return 7;
            case 12: return 1;
            case 13: return 2;
            case 14: return 3;
            case 15: return getHero(nHero, nOther).STAR >= 3 ? 2 : 4;
            case 16: return getHero(nHero, nOther).STAR >= 5 ? 0.2f : getHero(nHero, nOther).STAR >= 2 ? 0.3f : 0.4f;
            case 17: return 0.5f;
            case 18: return getHero(nHero, nOther).STAR >= 3 ? 0.18f : 0.24f;
            case 19: return getHero(nHero, nOther).STAR >= 5 ? 6 : 8;
            case 20: return 1;
            case 21: return 10;
            case 22: return 10;
            case 23: return 10;
        }
        return 100000;
    }

    /// <summary>
    /// Follows the same steps as ATTACK but uses DATA_HP and getHPBasic, applies HP weapons,
    /// artifact and mission bonuses, and has no final x5. Only hero 8 gets a star multiplier, x1.3
    /// from stored star 3.
    /// </summary>
    public static long HP(int nHero, int nBeforeLevel, int nBeforePlus, int nBeforeStar, bool nOther)
    {
        int nLevel = getHero(nHero, nOther).LEVEL + nBeforeLevel;
        int nPlus = getHero(nHero, nOther).PLUS + nBeforePlus;
        int nStar = getHero(nHero, nOther).STAR + nBeforeStar;
        int nStar2 = getHero(nHero, nOther).STAR + nBeforeStar;
        // Capped at 5 only from above, as in ATTACK; the uncapped nStar2 drives the multiplier for
        // stars 6 to 11.
        nStar = nStar > 5 ? 5 : nStar;

        // Unlike ATTACK, this divides as integers before converting to float, so fractions are
        // dropped. Plus 4 at star 1 gives 40 / 15 = 2, where ATTACK gets about 2.67.
        float nPlusValue = nPlus * 10 / PLUS_BOUNCE[nStar];
        long nValue = 0;

        // Same row rule as ATTACK: DATA_HP[10s] and DATA_HP[10s + 10] for capped star s, so this
        // table also needs at least 61 entries.
        long nLevelMinValue = DEF_Balancing_Weapon.DATA_HP[nStar * 10];
        long nLevelMaxValue = DEF_Balancing_Weapon.DATA_HP[nStar * 10 + 10];
        long nLevelLevelMinValue = DEF_Balancing_Weapon.DATA_HP[nStar * 10];
        // Interpolated by plus the same way as in ATTACK. getHPBasic uses this only at star 0.
        nLevelLevelMinValue += (nLevelMaxValue - nLevelLevelMinValue) * nPlus / PLUS_BOUNCE[nStar];

        switch (nHero)
        {
            // Cases differ only in the start value and the two coefficients. Every index 0 to 23
            // has a nonzero start, so no hero gets a fixed 0 here as some do in ATTACK.
            case 0: nValue = getHPBasic(nHero, 2000, 0.3f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 1: nValue = getHPBasic(nHero, 1000, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 2: nValue = getHPBasic(nHero, 2000, 0.1f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 3: nValue = getHPBasic(nHero, 4000, 0.8f, 0.6f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 4: nValue = getHPBasic(nHero, 2000, 0.2f, 0.02f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 5: nValue = getHPBasic(nHero, 8000, 1.5f, 0.1f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 6: nValue = getHPBasic(nHero, 1000, 0.02f, 0.002f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 7: nValue = getHPBasic(nHero, 100, 0.05f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            // The x1.3 reads the stored STAR, so IsChange_HP's before-state gets it whenever the
            // current star is 3 or more.
            case 8: nValue = getHPBasic(nHero, 8000, 1.2f, 0.08f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus); if (getHero(nHero, nOther).STAR >= 3) nValue = (long)(nValue * 1.3f);
                break;

            case 9: nValue = getHPBasic(nHero, 100, 0.04f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 10: nValue = getHPBasic(nHero, 2000, 0.4f, 0.04f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 11: nValue = getHPBasic(nHero, 500, 0.1f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 12: nValue = getHPBasic(nHero, 1000, 0.1f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 13: nValue = getHPBasic(nHero, 2000, 0.3f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 14: nValue = getHPBasic(nHero, 4000, 0.6f, 0.02f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 15: nValue = getHPBasic(nHero, 1000, 0.02f, 0.002f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 16: nValue = getHPBasic(nHero, 1200, 0.03f, 0.003f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 17: nValue = getHPBasic(nHero, 1200, 0.24f, 0.012f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 18: nValue = getHPBasic(nHero, 800, 0.16f, 0.008f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 19: nValue = getHPBasic(nHero, 1000, 0.2f, 0.01f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 20: nValue = getHPBasic(nHero, 10000, 1.5f, 0.05f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 21: nValue = getHPBasic(nHero, 4000, 0.9f, 0.06f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 22: nValue = getHPBasic(nHero, 110, 0.044f, 0.011f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            case 23: nValue = getHPBasic(nHero, 2000, 0.04f, 0.004f, nLevelLevelMinValue, nLevel, nPlusValue, nLevelMinValue, nLevelMaxValue, nStar2, nLevel, nPlus);
                break;

            default: nValue = 0;
                break;
        }

        // HP weapons add a percentage, then the artifact and mission bonuses are computed in turn
        // from the running value, as in ATTACK.
        nValue = nValue + (long)(nValue * GetWeaponValueTotal(WEAPON.HP, nHero, nOther) / 100);
        nValue = nValue + DEF_Balancing_Artifact.getHPValue(nHero, nValue, nOther);
        nValue = nValue + DEF_Balancing_Hero_Mission.getHeroMissionHPValue(nHero, nValue, nOther);

        return nValue;
    }

    /// <summary>
    /// Critical damage as a multiple of the final ATTACK, so weapons, artifacts, missions and the
    /// x5 are already included, then raised by the CRT weapon percentage. Example for hero 3 at
    /// star 1: an ATTACK of 1000 gives 200, doubled to 400, and a CRT total of 4 makes 416.
    /// </summary>
    public static long CRITICAL(int nHero, int nBeforeLevel, int nBeforePlus, int nBeforeStar, bool nOther)
    {
        long nValue = 0;

        switch (nHero)
        {
            // Each case calls ATTACK once with the same offsets. Heroes with a fixed 0 here, and
            // unlisted indices, end at 0, since the CRT step only scales the value.
            case 0: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.4);
                break;

            case 1: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 2.0);
                break;

            case 2: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.1);
                break;

            // Heroes 3 and 4 double from stored star 1.
            case 3: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.2); if (getHero(nHero, nOther).STAR >= 1) nValue *= 2;
                break;

            case 4: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.1); if (getHero(nHero, nOther).STAR >= 1) nValue *= 2;
                break;

            case 5: nValue = 0;
                break;

            case 6: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.1);
                break;

            case 7: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.1);
                break;

            case 8: nValue = 0;
                break;

            case 9: nValue = 0;
                break;

            case 10: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 1);
                break;

            case 11: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 1);
                break;

            case 12: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.5f);
                break;

            case 13: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.4);
                break;

            // Hero 14 gets 2 x ATTACK and another x1.5 from stored star 1, which is 3 x ATTACK in
            // total.
            case 14: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 2); if (getHero(nHero, nOther).STAR >= 1) nValue = (long)(nValue * 1.5f);
                break;

            case 15: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.1);
                break;

            // Hero 16 takes ATTACK unchanged, a multiplier of 1.
            case 16: nValue = ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther);
                break;

            case 17: nValue = 0;
                break;

            case 18: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 1.6);
                break;

            case 19: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 4);
                break;

            case 20: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 1.2);
                break;

            case 21: nValue = 0;
                break;

            case 22: nValue = 0;
                break;

            case 23: nValue = (long)(ATTACK(nHero, nBeforeLevel, nBeforePlus, nBeforeStar, nOther) * 0.8);
                break;

            default: nValue = 0;
                break;
        }

        // CRT weapons raise the result by their total percentage, truncated to long.
        nValue = nValue + (long)(nValue * GetWeaponValueTotal(WEAPON.CRT, nHero, nOther) / 100);
        return nValue;
    }

    /// <summary>
    /// Critical rate value per hero. Heroes 4 and 7 rise to 10000 from star 4, from 5000 and 10
    /// respectively. Unlisted indices get 100.
    /// </summary>
    public static int CRITICAL_RATE(int nHero, bool nOther)
    {
        switch (nHero)
        {
            case 0: return 1000;
            case 1: return 5000;
            case 2: return 1000;
            case 3: return 1000;
            case 4: if (getHero(nHero, nOther).STAR >= 4) return 10000; return 5000;
            case 5: return 0;
            case 6: return 1000;
            case 7: if (getHero(nHero, nOther).STAR >= 4) return 10000; return 10;
            case 8: return 0;
            case 9: return 0;
            case 10: return 2000;
            case 11: return 2000;
            case 12: return 2000;
            case 13: return 1000;
            case 14: return 5000;
            case 15: return 1000;
            case 16: return 1000;
            case 17: return 0;
            case 18: return 3000;
            case 19: return 3000;
            case 20: return 3000;
            case 21: return 0;
            case 22: return 0;
            case 23: return 3000;
        }

        return 100;
    }

    /// <summary>
    /// Push value per hero, read from the player's array unless nOther is given. Only hero 0
    /// depends on star: 100 at star 0 and 200 after. Unlisted indices get 0.
    /// </summary>
    public static int PUSH(int nHero, bool nOther = false)
    {
        switch (nHero)
        {
            case 0: if (getHero(nHero, nOther).STAR == 0) return 100; else return 200;
            case 1: return 40;
            case 2: return 10;
            case 3: return 0;
            case 4: return 50;
            case 5: return 0;
            case 6: return 0;
            case 7: return 0;
            case 8: return 10;
            case 9: return 0;
            case 10: return 300;
            case 11: return 50;
            case 12: return 10;
            case 13: return 80;
            case 14: return 120;
            case 15: return 0;
            case 16: return 5;
            case 17: return 0;
            case 18: return 2;
            case 19: return 0;
            case 20: return 100; 
            case 21: return 300;
            case 22: return 0;
            case 23: return 0;
        }

        return 0;
    }

    /// <summary>
    /// Count per hero, 1 unless listed. Hero 1 has 2 at exactly star 4 and 3 from star 5. Hero 4
    /// has 2, or 3 from star 5. Hero 6 has 10, 12 at star 4, and 14 from star 5.
    /// </summary>
    public static int MAX_COUNT(int nHero, bool nOther)
    {
        switch (nHero)
        {
            case 0: return 5;
            case 1: if (getHero(nHero, nOther).STAR == 4) return 2; if (getHero(nHero, nOther).STAR >= 5) return 3; return 1;
            case 2: return 3;
            case 3: return 1;
            case 4: if (getHero(nHero, nOther).STAR >= 5) return 3; return 2;
            case 5: return 1;
            case 6: if (getHero(nHero, nOther).STAR == 4) return 12; if (getHero(nHero, nOther).STAR >= 5) return 14;
                return 10;
            case 7: return 1;
            case 8: return 1;
            case 9: return 1;
            case 10: return 1;
            case 11: return 1;
            case 12: return 1;
            case 13: return 1;
            case 14: return 3;
            case 15: return 1;
            case 16: return 1;
            case 17: return 1;
            case 18: return 3;
            case 19: return 1;
            case 20: return 1;
            case 21: return 1;
            case 22: return 1;
            case 23: return 1;
        }
        return 1;
    }

    /// <summary>
    /// Energy cost per hero. Hero 12 costs 400, or 300 from star 3, and unlisted indices cost
    /// 10000.
    /// </summary>
    public static int ENERGY_NEED(int nHero, bool nOther)
    {
        // The cheat check runs only when Application.platform reports the Windows editor; there,
        // RootInit.gCheat makes every cost 0. All other platforms always use the table.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (RootInit.gCheat)
                return 0;
        }

        switch (nHero)
        {
            case 0: return 500;
            case 1: return 300;
            case 2: return 500;
            case 3: return 1500;
            case 4: return 700;
            case 5: return 500;
            case 6: return 300;
            case 7: return 1500;
            case 8: return 500;
            case 9: return 300;

            case 10: return 700;
            case 11: return 600;
            case 12: if (getHero(nHero, nOther).STAR >= 3) return 300; return 400;
            case 13: return 500;
            case 14: return 700;
            case 15: return 700;
            case 16: return 500;
            case 17: return 500;
            case 18: return 700;
            case 19: return 500;
            case 20: return 500;

            case 21: return 500;
            case 22: return 500;
            case 23: return 500;
        }

        return 10000;
    }

    /// <summary>
    /// Movement speed is 3.0 unless the hero is listed, so heroes 0 to 9, 12, 16 to 19 and all
    /// other indices use 3.0. Hero 10 gets 12.0, hero 21 gets 4.0 or 6.0 from star 1, and hero 23
    /// gets 6.0 or 12.0 from star 4.
    /// </summary>
    public static float MOVE_SPEED(int nHero, bool nOther, int nBuff23IsInStage)
    {
        float fMoveSpeed = 3.0f;

        switch (nHero)
        {
            case 10: fMoveSpeed = 3.0f * 4; break;
            case 11: fMoveSpeed = 2.9f; break;
            case 13: fMoveSpeed = 3.2f; break;
            case 14: fMoveSpeed = 3.5f; break;
            case 15: fMoveSpeed = 3.2f; break;
            case 20: fMoveSpeed = 4.0f; break;
            case 21: fMoveSpeed = getHero(nHero, nOther).STAR >= 1 ? 6.0f : 4.0f; break;
            case 22: fMoveSpeed = 3.0f; break;
            case 23: fMoveSpeed = getHero(nHero, nOther).STAR >= 4 ? 6.0f * 2 : 6.0f; break;
        }


        // Any positive nBuff23IsInStage multiplies the chosen speed by 1.5, so hero 23 at star 4
        // goes from 12.0 to 18.0.
        if (nBuff23IsInStage > 0)
            return fMoveSpeed * 1.5f;

        return fMoveSpeed;
    }

    /// <summary>
    /// Slot layout of six equipment kinds for a hero, handed to struct_hero.Init. Heroes 5, 7, 8,
    /// 9, 15, 17, 21 and 22 get five HP slots and an ENERGY slot. Heroes 18, 19 and 23 get three
    /// ATT then three HP. Every other index gets one of each kind. A new array is made on each
    /// call, so heroes never share one.
    /// </summary>
    public static WEAPON[] getHeroWeaponSort(int nHero)
    {
        switch (nHero)
        {
            case 5:
            case 7:
            case 8:
            case 9:
            case 15:
            case 17:
            case 21:
            case 22:
                return new WEAPON[] { WEAPON.HP, WEAPON.HP, WEAPON.HP, WEAPON.HP, WEAPON.HP, WEAPON.ENERGY };

            case 18:
            case 19:
            case 23:
                return new WEAPON[] { WEAPON.ATT, WEAPON.ATT, WEAPON.ATT, WEAPON.HP, WEAPON.HP, WEAPON.HP };
        }

        return new WEAPON[] { WEAPON.ATT, WEAPON.CRT, WEAPON.HP, WEAPON.PUSH, WEAPON.ENERGY, WEAPON.SPD };
    }

    /// <summary>
    /// Base stat curve behind ATTACK. At star 0 it is nStart + nMax x (nPlusValue + (nLevel +
    /// nPlus) x nLevelValue): with start 200, nMax 250, coefficients 0.4 and 0.02, level 10 and
    /// plus value 5.0, it gives 200 + 250 x 0.7 = 375. Above star 0 it interpolates between the
    /// values at the end of the previous star and at the end of this one.
    /// </summary>
    public static long getAttackBasic(int nHero, int nStart, float nPlusValue, float nLevelValue, long nMax, int nLevel, float nPlus, long nBeforeMax, long nNowMax, 
        long nNowStar, int nNowLevel, int nNowPlus)
    {
        long nStar = nNowStar;
        // Stars above 5 reuse star 5's caps. The uncapped nNowStar is kept for the multiplier at
        // the end.
        nStar = nStar > 5 ? 5 : nStar;

        long nData = 0;
        // At star 0 the result comes from the interpolated scale nMax and the level and plus
        // passed in, with no cap on either.
        if (nStar == 0)
            nData = (long)(nStart + nMax * (nPlusValue + (nLevel + nPlus) * nLevelValue));
        else {
            // Value at the end of the previous star: the previous row nBeforeMax with level taken
            // as that star's cap plus 10. At star 1 this is LEVEL_BOUNCE[0] + 10 = 20 levels.
            long nBefore = (long)(nStart + (nBeforeMax) * (nPlusValue + ((LEVEL_BOUNCE[nStar - 1] + 10)) * nLevelValue));
            // Value at the end of this star, from the next row nNowMax with this star's cap plus
            // 10, for example 25 levels at star 1.
            long nNow = (long)(nStart + (nNowMax) * (nPlusValue + ((LEVEL_BOUNCE[nStar] + 10)) * nLevelValue));

            // Level and plus are clamped to this star's caps, so for non-negative inputs the
            // result stays between nBefore and nNow.
            long levelPer = nNowLevel > LEVEL_BOUNCE[nStar] ? LEVEL_BOUNCE[nStar] : nNowLevel;
            long plusPer = nNowPlus > PLUS_BOUNCE[nStar] ? PLUS_BOUNCE[nStar] : nNowPlus;
            // Plus weighs twice as much as level. At star 1 both caps are 15, so the divisor is 2
            // x 15 + 15 = 45. Level 9 and plus 3 give a weight of 15 / 45, a third of the way from
            // nBefore to nNow, and maxed level and plus give nNow exactly. The long division
            // truncates.
            nData = nBefore + (nNow - nBefore) * ((plusPer * 2) + levelPer) / ((PLUS_BOUNCE[nStar] * 2) + (LEVEL_BOUNCE[nStar]));
        }

        long plusStar = nNowStar;
        // Stars 6 to 11 multiply the result by 2 to 7; other stars get no multiplier here.
        if(plusStar == 6) nData *= 2; 
        if(plusStar == 7) nData *= 3;
        if(plusStar == 8) nData *= 4;
        if(plusStar == 9) nData *= 5;
        if(plusStar == 10) nData *= 6;
        if(plusStar == 11) nData *= 7;
        return nData;
    }
    /// <summary>
    /// Same curve as getAttackBasic, used by HP with DATA_HP rows. The star 0 formula, the
    /// interpolation and the multipliers for stars 6 to 11 match getAttackBasic line for line.
    /// </summary>
    public static long getHPBasic(int nHero, int nStart, float nPlusValue, float nLevelValue, long nMax, int nLevel, float nPlus, long nBeforeMax, long nNowMax,
        long nNowStar, int nNowLevel, int nNowPlus)
    {
        long nStar = nNowStar;
        nStar = nStar > 5 ? 5 : nStar;

        long nData = 0;
        // Star 0: the formula reads nMax and the level and plus passed in, exactly as
        // getAttackBasic does.
        if (nStar == 0)
            nData = (long)(nStart + nMax * (nPlusValue + (nLevel + nPlus) * nLevelValue));
        else
        {
            // End of the previous star, using its level cap plus 10, the same as in
            // getAttackBasic.
            long nBefore = (long)(nStart + (nBeforeMax) * (nPlusValue + ((LEVEL_BOUNCE[nStar - 1] + 10)) * nLevelValue));
            long nNow = (long)(nStart + (nNowMax) * (nPlusValue + ((LEVEL_BOUNCE[nStar] + 10)) * nLevelValue));

            long levelPer = nNowLevel > LEVEL_BOUNCE[nStar] ? LEVEL_BOUNCE[nStar] : nNowLevel;
            long plusPer = nNowPlus > PLUS_BOUNCE[nStar] ? PLUS_BOUNCE[nStar] : nNowPlus;
            // Same weighting as getAttackBasic, with plus counting double against level and the
            // divisor 2 x plus cap + level cap.
            nData = nBefore + (nNow - nBefore) * ((plusPer * 2) + levelPer) / ((PLUS_BOUNCE[nStar] * 2) + (LEVEL_BOUNCE[nStar]));
        }

        long plusStar = nNowStar;
        // Same multipliers for stars 6 to 11 as getAttackBasic.
        if (plusStar == 6) nData *= 2;
        if (plusStar == 7) nData *= 3;
        if (plusStar == 8) nData *= 4;
        if (plusStar == 9) nData *= 5;
        if (plusStar == 10) nData *= 6;
        if (plusStar == 11) nData *= 7;
        return nData;
    }
    /// <summary>
    /// Value of one hero weapon from its grade, kind and set. ATT and CRT give (grade + 1) squared
    /// times the set factor, and HP gives (grade + 1) squared with no set factor. SPD gives 0.1 x
    /// (grade + 1) x set, while ENERGY and PUSH give (grade + 1) x set. Example: grade 2 ATT in
    /// SET3 gives 9 x 3 = 27, and the same grade of HP gives 9. Any other kind returns 0.
    /// </summary>
    public static float GetWeaponValue(struct_hero_weapon nWeapon)
    {
        int nGrade = nWeapon.GRADE();
        WEAPON nType = nWeapon.SORT();
        WEAPON_SET nSet = nWeapon.SET();

        // SET1 to SET3 map to 1, 2 and 3; EMPTY or any other set keeps 1.
        float nSetValue = 1;
        if (nSet == WEAPON_SET.SET1)
            nSetValue = 1f;
        else if (nSet == WEAPON_SET.SET2)
            nSetValue = 2f;
        else if (nSet == WEAPON_SET.SET3)
            nSetValue = 3f;

        if (nType == WEAPON.ATT)
            return (1f + nGrade) * (nGrade + 1) * nSetValue;
        else if (nType == WEAPON.HP)
            return (1f + nGrade) * (nGrade + 1);
        else if (nType == WEAPON.SPD)
            return 0.1f * (nGrade + 1) * nSetValue;
        else if (nType == WEAPON.ENERGY)
            return (1.0f + nGrade * 1) * nSetValue;
        else if (nType == WEAPON.PUSH)
            return (1f + nGrade * 1f) * nSetValue;
        else if (nType == WEAPON.CRT)
            return (1f + nGrade) * (nGrade + 1) * nSetValue;

        return 0;
    }

    /// <summary>
    /// How much ATTACK rose from a change of nLevelUPCount levels, nPlusCount plus and nGradeUP
    /// stars: current attack minus the before-state's attack, or 0 if it did not rise. Without a
    /// grade-up, the before-state is the current state minus the counts. With a grade-up, the level
    /// and plus offsets become the previous star's caps, added to the current level and plus.
    /// </summary>
    public static long IsChange_ATTACK(int nHero, int nLevelUPCount, int nPlusCount, int nGradeUP)
    {
        int nBeforeData_Level = 0;
        int nBeforeData_Plus = 0;
        int nBeforeData_Star = 0;
        nBeforeData_Level = -nLevelUPCount;
        nBeforeData_Plus = -nPlusCount;
        nBeforeData_Star = -nGradeUP;

        // Example: at star 2 after one grade-up, the offsets are +15 level, +15 plus and -1 star.
        // Above star 5 this branch is skipped and the counts are simply subtracted.
        if (nGradeUP > 0)
            if (getHero(nHero, false).STAR <= 5)
            {
                nBeforeData_Level = LEVEL_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
                nBeforeData_Plus = PLUS_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
            }

        // ATTACK runs up to four times here, twice per state, always on the player's array.
        if (ATTACK(nHero, 0, 0, 0, false) > ATTACK(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false))
        {
            return ATTACK(nHero, 0, 0, 0, false) - ATTACK(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false);
        }
        else
            return 0;
    }

    /// <summary>
    /// Same before-state rules as IsChange_ATTACK, applied to HP. Only a rise is reported; any drop
    /// returns 0.
    /// </summary>
    public static long IsChange_HP(int nHero, int nLevelUPCount, int nPlusCount, int nGradeUP)
    {
        int nBeforeData_Level = 0;
        int nBeforeData_Plus = 0;
        int nBeforeData_Star = 0;
        nBeforeData_Level = -nLevelUPCount;
        nBeforeData_Plus = -nPlusCount;
        nBeforeData_Star = -nGradeUP;

        if (nGradeUP > 0)
            if (getHero(nHero, false).STAR <= 5)
            {
                nBeforeData_Level = LEVEL_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
                nBeforeData_Plus = PLUS_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
            }

        if (HP(nHero, 0, 0, 0, false) > HP(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false))
        {
            return HP(nHero, 0, 0, 0, false) - HP(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false);
        }
        else
            return 0;
    }

    /// <summary>
    /// Same before-state rules, applied to CRITICAL, which itself calls ATTACK once for each
    /// evaluation.
    /// </summary>
    public static long IsChange_CRITICAL(int nHero, int nLevelUPCount, int nPlusCount, int nGradeUP)
    {
        int nBeforeData_Level = 0;
        int nBeforeData_Plus = 0;
        int nBeforeData_Star = 0;
        nBeforeData_Level = -nLevelUPCount;
        nBeforeData_Plus = -nPlusCount;
        nBeforeData_Star = -nGradeUP;

        if (nGradeUP > 0)
            if (getHero(nHero, false).STAR <= 5)
            {
                nBeforeData_Level = LEVEL_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
                nBeforeData_Plus = PLUS_BOUNCE[getHero(nHero, false).STAR + nBeforeData_Star];
            }

        if (CRITICAL(nHero, 0, 0, 0, false) > CRITICAL(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false))
        {
            return CRITICAL(nHero, 0, 0, 0, false) - CRITICAL(nHero, nBeforeData_Level, nBeforeData_Plus, nBeforeData_Star, false);
        }
        else
            return 0;
    }

    /// <summary>
    /// Picks a random opened hero that is below its level cap. The loop visits heroes 0, 1, 2 and
    /// so on, wrapping at DEF.gHeroOpen, and remembers the last one below cap, so the result
    /// depends on where the random count j stops. Example: with gHeroOpen 3 and j 7, it visits 0,
    /// 1, 2, 0, 1, 2, 0 and returns 0 if hero 0 is below cap. It returns 0 when j is 0 or no hero
    /// qualifies.
    /// </summary>
    public static int getLevelUPHero
    {
        get
        {
            int nBest = 0;
            // Random is UnityEngine.Random, whose int Range excludes the upper bound, so j is 0 to
            // 999 % 200, which is 0 to 199.
            for (int i = 0, j = Random.Range(0, 1000) % 200; i < j; i++)
            {
                // A DEF.gHeroOpen of 0 with j above 0 throws DivideByZeroException here.
                int nHero = i % (DEF.gHeroOpen);
                // Star is capped at 5 so LEVEL_BOUNCE is indexed within 0 to 5.
                int nStar = getHero(nHero, false).STAR > 5 ? 5 : getHero(nHero, false).STAR;
                if (getHero(nHero, false).LEVEL < LEVEL_BOUNCE[nStar])
                    nBest = nHero;
            }
            return nBest;
        }
    }

    /// <summary>
    /// Adds nLevelUP and clamps the sum to the cap of the hero's star, with star capped at 5.
    /// Example: star 1, level 13, +5 gives 18, clamped to 15. There is no lower clamp, so a
    /// negative amount can take LEVEL below 0.
    /// </summary>
    public static void LEVEL_UP(int nHero, int nLevelUP)
    {
        int nStar = getHero(nHero, false).STAR;
        nStar = nStar > 5 ? 5 : nStar;

        getHero(nHero, false).LEVEL += nLevelUP;
        getHero(nHero, false).LEVEL = getHero(nHero, false).LEVEL > LEVEL_BOUNCE[nStar] ? LEVEL_BOUNCE[nStar] : getHero(nHero, false).LEVEL;
    }

    /// <summary>
    /// Adds nPlus and clamps to PLUS_BOUNCE of the capped star, the same way LEVEL_UP does for
    /// level.
    /// </summary>
    public static void PLUS_UP(int nHero, int nPlus)
    {
        int nStar = getHero(nHero, false).STAR;
        nStar = nStar > 5 ? 5 : nStar;

        getHero(nHero, false).PLUS += nPlus;
        getHero(nHero, false).PLUS = getHero(nHero, false).PLUS > PLUS_BOUNCE[nStar] ? PLUS_BOUNCE[nStar] : getHero(nHero, false).PLUS;
    }

    /// <summary>
    /// True when any of the first DEF.gHeroOpen player heroes passes IsReadyToUpgrade. The loop
    /// stops at the first such hero.
    /// </summary>
    public static bool IsReadyToUpgradeHero
    {
        get
        {
            for (int i = 0; i < DEF.gHeroOpen; i++)
            {
                if (IsReadyToUpgrade(i))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Linear search of DEF.gHeroStartingList; true if any entry equals the index.
    /// </summary>
    public static bool IsStarting(int nHero)
    {
        for (int i = 0; i < DEF.gHeroStartingList.Length; i++)
        {
            if (DEF.gHeroStartingList[i] == nHero)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Hero name from RootGlobal.HERO_NAME. When nWithPlus is set, " +" and the player's PLUS are
    /// appended, so PLUS 3 adds " +3". The plus always comes from the player's array, never from
    /// the PVP one.
    /// </summary>
    public static string getHeroName(int nHero, bool nWithPlus = false)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(RootGlobal.HERO_NAME[nHero]);
        if (nWithPlus)
        {
            m_TempStr.Append(" +");
            m_TempStr.Append(getHero(nHero, false).PLUS.ToString());
        }
        return m_TempStr.ToString();
    }

    /// <summary>
    /// Base icon sprite per weapon kind; EMPTY and any other value give an empty string.
    /// </summary>
    static public string getWeaponBaseSprite(WEAPON nWeapon)
    {
        switch (nWeapon)
        {
            case WEAPON.ATT: return "hero_base_att";
            case WEAPON.HP: return "hero_base_defense";
            case WEAPON.CRT: return "hero_base_critical";
            case WEAPON.SPD: return "hero_base_spd";
            case WEAPON.ENERGY: return "hero_base_energy";
            case WEAPON.PUSH: return "hero_base_push";
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds "hero_weapon_&lt;set+1&gt;_&lt;kind+1&gt;", so SET2 with HP gives "hero_weapon_2_2".
    /// </summary>
    public static string getHeroWeaponIconSprite(struct_hero_weapon nHeroWeapon)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_weapon_");
        m_TempStr.Append(((int)nHeroWeapon.SET() + 1).ToString());
        m_TempStr.Append("_");
        m_TempStr.Append(((int)nHeroWeapon.SORT() + 1).ToString());
        return m_TempStr.ToString();
    }

    /// <summary>
    /// Builds "grade_&lt;grade+1&gt;", so grade 0 gives "grade_1".
    /// </summary>
    public static string getHeroWeaponIconBackSprite(struct_hero_weapon nHeroWeapon)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("grade_");
        m_TempStr.Append((nHeroWeapon.GRADE() + 1).ToString());
        return m_TempStr.ToString();
    }

    /// <summary>
    /// Writes the colour prefix and grade name from RootGlobal tables indexed by grade. Then comes
    /// a newline when nLine is 2, or a space otherwise, then the weapon name at set x 6 + kind, six
    /// names per set. For example, SET2 PUSH reads entry 1 x 6 + 4 = 10.
    /// </summary>
    public static string getName(struct_hero_weapon nWeapon, int nLine)
    {
        int nGrade = nWeapon.GRADE();
        WEAPON nType = nWeapon.SORT();
        WEAPON_SET nSet = nWeapon.SET();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(RootGlobal.GRADE_COLOR[nGrade]);
        m_TempStr.Append(RootGlobal.GRADE_NAME[nGrade]);
        if (nLine == 2)
            m_TempStr.Append("\n");
        else
            m_TempStr.Append(" ");
        m_TempStr.Append(RootGlobal.HEROS_WEAPON_NAME[(int)nSet * 6 + (int)nType]);
        return m_TempStr.ToString();
    }
    /// <summary>
    /// Description text at the same set x 6 + kind index as getName, with every "[%]" replaced by
    /// GetWeaponValue as text. For example, grade 1 ATT in SET1 puts "4" in its place.
    /// </summary>
    public static string getText(struct_hero_weapon nWeapon, int nLine)
    {
        int nGrade = nWeapon.GRADE();
        int nPlus = nWeapon.PLUS();
        WEAPON nType = nWeapon.SORT();
        WEAPON_SET nSet = nWeapon.SET();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(RootGlobal.HEROS_WEAPON_TEXT[(int)nSet * 6 + (int)nType].Replace("[%]", GetWeaponValue(nWeapon).ToString()));
        return m_TempStr.ToString();
    }
    /// <summary>
    /// Sums GetWeaponValue over the hero's equipped weapons of the requested kind, checking slots 0
    /// to STAR. A star 0 hero therefore counts only slot 0, and a star 5 hero counts slots 0 to 5.
    /// Example: at star 2, ATT weapons worth 4 and 2 in slots 0 and 2 total 6, which ATTACK applies
    /// as +6%.
    /// </summary>
    public static float GetWeaponValueTotal(WEAPON nWeapon, int nHero, bool nOther)
    {
        float nValue = 0;
        int nStar = getHero(nHero, nOther).STAR;
        for (int i = 0; i < nStar + 1; i++)
        {
            // The slot lookup uses the pool nOther selects, so PVP heroes are matched against the
            // PVP pool.
            int nIndex = getHeroWeapon(nHero, i, nOther);
            if (nIndex >= 0)
            {
                if (GetHeroWeaponList(nOther)[nIndex].SORT() == nWeapon)
                {
                    nValue = nValue + GetWeaponValue(GetHeroWeaponList(nOther)[nIndex]);
                }
            }
        }

        return nValue;
    }

    /// <summary>
    /// True when the player's pool holds any weapon of that kind with a negative Focus.
    /// </summary>
    public static bool FindHeroWeaponSort(WEAPON nSort)
    {
        for (int i = 0; i < GetHeroWeaponList(false).Length; i++)
        {
            if (GetHeroWeaponList(false)[i].SORT() == nSort && GetHeroWeaponList(false)[i].Focus < 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Maps ATTACK_SPEED for the player's hero to one of six RootGlobal.TEXT_SPEED labels, using
    /// thresholds 1, 2, 3, 5 and 10. Example: hero 1 has 3 at star 0, which gives label 3, and 2.4
    /// from star 1, which gives label 2. Heroes 5, 8 and 9, at 10, get label 5.
    /// </summary>
    public static string ATTACK_SPEED_TEXT(int nHero)
    {
        float nSpeed = ATTACK_SPEED(nHero, false);
        if (nSpeed < 1.0f)
            return RootGlobal.TEXT_SPEED[0];
        else if (nSpeed < 2.0f)
            return RootGlobal.TEXT_SPEED[1];
        else if (nSpeed < 3.0f)
            return RootGlobal.TEXT_SPEED[2];
        else if (nSpeed < 5.0f)
            return RootGlobal.TEXT_SPEED[3];
        else if (nSpeed < 10.0f)
            return RootGlobal.TEXT_SPEED[4];
        else
            return RootGlobal.TEXT_SPEED[5];
    }

    /// <summary>
    /// Builds "hero_&lt;index+1&gt;_6", so hero 0 gives "hero_1_6".
    /// </summary>
    public static string getSpriteColorBallIcon(int nHero)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append((nHero + 1).ToString());
        m_TempStr.Append("_6");
        return m_TempStr.ToString();
    }


    /// <summary>
    /// Sets a hero's icon sprite, plus label and star widget from the array nOther selects. The
    /// plus label is skipped when nUIPlus is null and shows "0" for a plus of zero or less. nUIStar
    /// has no null check and receives the uncapped star.
    /// </summary>
    public static void RefreshIcon(int nHero, UISprite nUIIcon, Icon_star nUIStar, UILabel nUIPlus, bool nOther)
    {
        int nStar = getHero(nHero, nOther).STAR;

        // Indices wrap every 24, so index 24 uses hero 0's sprite number and index 25 uses 2.
        int nHero2 = (nHero % 24) + 1;
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("hero_");
        m_TempStr.Append(nHero2.ToString());

        // Star 0 uses the plain "hero_<n>" sprite with no suffix.
        if (nStar > 0)
        {
            m_TempStr.Append("_");
            // The suffix is star plus 1, capped at 6: index 25 at star 2 gives "hero_2_3", and
            // star 5 or more ends in "_6".
            nStar = nStar + 1;
            nStar = nStar > 6 ? 6 : nStar;
            m_TempStr.Append(nStar.ToString());
        }

        nUIIcon.spriteName = m_TempStr.ToString();

        if (nUIPlus != null)
        {
            int nPlus = getHero(nHero, nOther).PLUS;
            if (nPlus > 0)
            {
                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append(nPlus.ToString());
                nUIPlus.text = m_TempStr.ToString();
            }
            else
                nUIPlus.text = "0";
        }

        // The star widget reads STAR again, uncapped, while the sprite suffix used the capped
        // value.
        nUIStar.Refresh(getHero(nHero, nOther).STAR);
    }

    /// <summary>
    /// Shared vector filled by the two CRASH getters. Vector3 is a struct, so callers receive
    /// copies and a later call does not change an earlier result.
    /// </summary>
    public static Vector3 gTempVec;
    /// <summary>
    /// The switch gives (0.35, 0.9, 0) for hero 0 and for every other hero alike.
    /// </summary>
    public static Vector3 LocalPosition_CRASH(int nHero)
    {
        switch (nHero)
        {
            case 0: gTempVec.Set(0.35f, 0.9f, 0.0f); break;
            default: gTempVec.Set(0.35f, 0.9f, 0.0f); break;
        }
        return gTempVec;
    }

    /// <summary>
    /// Returns (3, 8, 0) for every hero, also written through gTempVec.
    /// </summary>
    public static Vector3 LocalScale_CRASH(int nHero)
    {
        switch(nHero)
        {
            case 0: gTempVec.Set(3.0f, 8.0f, 0.0f); break;
            default: gTempVec.Set(3.0f, 8.0f, 0.0f); break;
        }

        return gTempVec;
    }

    /// <summary>
    /// Result buffer for CharactorResize, returned by value like gTempVec.
    /// </summary>
    public static Vector3 gVector;
    /// <summary>
    /// Scales a size vector per hero and mirrors it for the opponent. nOther negates x first. Then
    /// hero 2 uses 1.1, heroes 3 and 22 use 1.2, heroes 20 and 21 use 0.9, hero 23 uses 1.4, and
    /// all others stay at 1. Example: hero 3 with (1, 1, 5) and nOther gives (-1.2, 1.2, 0).
    /// </summary>
    public static Vector3 CharactorResize(int nHero, Vector3 nVec, bool nOther)
    {
        // nVec is a copy, so negating x here does not change the caller's vector; z is dropped to
        // 0 in every branch.
        if (nOther)
            nVec.x = nVec.x * -1;
        
        if (nHero == HERO3_NINJA)
            gVector.Set(nVec.x * 1.1f, nVec.y * 1.1f, 0.0f);
        else if (nHero == HERO4_SISTER)
            gVector.Set(nVec.x * 1.2f, nVec.y * 1.2f, 0.0f);
        else if (nHero == HERO21_MARIO)
            gVector.Set(nVec.x * 0.9f, nVec.y * 0.9f, 0.0f);
        else if (nHero == HERO22_SNOWTIER)
            gVector.Set(nVec.x * 0.9f, nVec.y * 0.9f, 0.0f);
        else if (nHero == HERO23_BITCOIN)
            gVector.Set(nVec.x * 1.2f, nVec.y * 1.2f, 0.0f);
        else if (nHero == HERO24_CRAZY_DOOL)
            gVector.Set(nVec.x * 1.4f, nVec.y * 1.4f, 0.0f);
        else
            gVector.Set(nVec.x, nVec.y, 0.0f);
        return gVector;
    }

    /// <summary>
    /// True once DEF.HeroBestHeroMode reaches the opening stage of the hero at index DEF.gHeroOpen,
    /// the first one past the opened count. For example, gHeroOpen 5 needs 40. From gHeroOpen 24,
    /// OpenStage returns 100000.
    /// </summary>
    public static bool IsNewCharactor
    {
        get
        {
            if (OpenStage(DEF.gHeroOpen) <= DEF.HeroBestHeroMode)
                return true;

            return false;
        }
    }
    /// <summary>
    /// True when LEVEL has reached the cap of the hero's star, with star capped at 5. A level above
    /// the cap also counts.
    /// </summary>
    public static bool IsHeroMaxLevel(int nHero)
    {
        int nStar = getHero(nHero, false).STAR > 5 ? 5 : getHero(nHero, false).STAR;
        if (getHero(nHero, false).LEVEL < LEVEL_BOUNCE[nStar])
            return false;

        return true;
    }

    /// <summary>
    /// Compares PLUS with LEVEL_BOUNCE. Init fills that array with the same six values as
    /// PLUS_BOUNCE, so the cap checked here equals the one PLUS_UP clamps to.
    /// </summary>
    public static bool IsHeroMaxPlus(int nHero)
    {
        int nStar = getHero(nHero, false).STAR > 5 ? 5 : getHero(nHero, false).STAR;
        if (getHero(nHero, false).PLUS < LEVEL_BOUNCE[nStar])
            return false;

        return true;
    }

    /// <summary>
    /// Ready means level and plus are both at the star's cap and the star is below 5, so star 5 and
    /// above never report ready.
    /// </summary>
    public static bool IsReadyToUpgrade(int nHero)
    {
        if (IsHeroMaxLevel(nHero))
            if (IsHeroMaxPlus(nHero))
                if (getHero(nHero, false).STAR < 5)
                    return true;
        return false;
    }
    /// <summary>
    /// Sets an attachment only when the skeleton has that slot. This lets the shared slot lists
    /// name slots such as "arm_left" or "effect" that some hero skeletons lack.
    /// </summary>
    public static void SetSlot(Spine.Unity.SkeletonAnimation nSpine, string nSlot, string nAttach)
    {
        if (nSpine.skeleton.FindSlot(nSlot) != null)
        {
            nSpine.skeleton.SetAttachment(nSlot, nAttach);
        }
    }
    
    /// <summary>
    /// Loads the skeleton data for hero index nHero from Resources, clears its cached atlas and
    /// data, re-initializes the animation, then sets attachments for nStar through the hero's
    /// setter. Hero numbers 1 to 10 have their own setters. Numbers 11 to 24 share one setter, with
    /// flags for an effect slot, a weapon slot or a wing slot.
    /// </summary>
    public static void SetHeroByStar(Spine.Unity.SkeletonAnimation nSpine, int nHero, int nStar)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("Spine/HeroTeam_");
        m_TempStr.Append((nHero + 1).ToString());
        m_TempStr.Append("/");
        m_TempStr.Append("skeleton_SkeletonData");

        // A missing resource leaves skeletonDataAsset null. That case is only logged, and
        // Initialize still runs.
        nSpine.skeletonDataAsset = (Spine.Unity.SkeletonDataAsset)Resources.Load(m_TempStr.ToString());

        if (nSpine.skeletonDataAsset != null)
        {
            // Clearing before Initialize makes the animation rebuild from the newly assigned asset
            // rather than from cached skeleton data.
            if (nSpine.skeletonDataAsset.atlasAssets != null)
                nSpine.skeletonDataAsset.atlasAssets[0].Clear();
            nSpine.skeletonDataAsset.Clear();
        }
        else
            DEF.DEBUG("Load HeroTeam Spine Fail !!!!!!!!!!!!!!!!!!!!!!!!!!!");

        // Initialize(true) rebuilds the skeleton, so attachments from a previous star are replaced
        // before the setters run. Any slot a setter does not touch shows what the rebuilt skeleton
        // holds.
        nSpine.Initialize(true);

        // Switches on the hero number, which is the index plus 1. Indices outside 0 to 23 get no
        // attachments set.
        switch (nHero + 1)
        {
            case 1: SetHeroTeam1(nSpine, nStar); break;
            case 2: SetHeroTeam2(nSpine, nStar); break;
            case 3: SetHeroTeam3(nSpine, nStar); break;
            case 4: SetHeroTeam4(nSpine, nStar); break;
            case 5: SetHeroTeam5(nSpine, nStar); break;
            case 6: SetHeroTeam6(nSpine, nStar); break;

            case 7: SetHeroTeam7(nSpine, nStar); break;
            case 8: SetHeroTeam8(nSpine, nStar); break;
            case 9: SetHeroTeam9(nSpine, nStar); break;
            case 10: SetHeroTeam10(nSpine, nStar); break;
            // Numbers 11 to 15, 17, 19 and 21 set body slots only.
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 17:
            case 19:
            case 21:
                SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(nSpine, nHero, nStar, false, false, false); break;
            // Numbers 16, 22 and 24 add the effect slot.
            case 16:
            case 22:
            case 24:
                SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(nSpine, nHero, nStar, true, false, false); break;
            // Number 18 adds the weapon slot.
            case 18:
                SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(nSpine, nHero, nStar, false, true, false); break;
            case 20:
                // Number 20 adds the weapon slot, then its two hand weapons through
                // SetHeroTeam20_Weapon, after the shared setter.
                SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(nSpine, nHero, nStar, false, true, false); SetHeroTeam20_Weapon(nSpine, nHero, nStar); break;
            case 23:
                // Number 23 adds the wing slot.
                SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(nSpine, nHero, nStar, false, false, true); break;
        }
    }

    /// <summary>
    /// Hero number 1, stars 0 to 11. Each star sets seven slots, including "down", which no other
    /// setter here uses. From star 4 the body stays "body_4_5", and head, arms, "down" and legs
    /// step through the "_Nstar" attachments.
    /// </summary>
    public static void SetHeroTeam1(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "down", "down");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            // Stars 1 and 2 differ only in the head.
            SetSlot(nSpine, "head", "head_1");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "down", "down_1_2");
            SetSlot(nSpine, "arm_left", "arm_left_1_2");
            SetSlot(nSpine, "arm_right", "arm_right_1_2");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "down", "down_1_2");
            SetSlot(nSpine, "arm_left", "arm_left_1_2");
            SetSlot(nSpine, "arm_right", "arm_right_1_2");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "down", "down_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_4_5");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4_5");
            SetSlot(nSpine, "leg_right", "leg_right_4_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_4_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_4_5");
            SetSlot(nSpine, "leg_right", "leg_right_4_5");
       
        }
        else if (nStar == 6)
        {
            // Stars 6 and 7 differ only in the arms.
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_4_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_4_5");
            SetSlot(nSpine, "leg_right", "leg_right_4_5");

        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_4_5");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_4_5");
            SetSlot(nSpine, "leg_right", "leg_right_4_5");

        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_3star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_4star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_3star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_5star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_3star");
            SetSlot(nSpine, "arm_left", "arm_left_5star");
            SetSlot(nSpine, "arm_right", "arm_right_5star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_4_5");
            SetSlot(nSpine, "down", "down_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6star");
            SetSlot(nSpine, "arm_right", "arm_right_6star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
    }

    /// <summary>
    /// Hero number 2, stars 0 to 11, six slots. Any other star keeps the rebuilt skeleton's
    /// attachments.
    /// </summary>
    public static void SetHeroTeam2(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            // Star 1 keeps the base head and changes only body and arms.
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body_2_3");
            SetSlot(nSpine, "arm_left", "arm_left_2_3");
            SetSlot(nSpine, "arm_right", "arm_right_2_3");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_2_3");
            SetSlot(nSpine, "arm_left", "arm_left_2_3");
            SetSlot(nSpine, "arm_right", "arm_right_2_3");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_4_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5_6");
            SetSlot(nSpine, "arm_left", "arm_left_4_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_4_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_5_6");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_5_6");
            SetSlot(nSpine, "arm_left", "arm_left_4_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_4_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_5_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_5_6");
            SetSlot(nSpine, "arm_left", "arm_left_4_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_4_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_5_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_5_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_5_6");
        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_4star");
            SetSlot(nSpine, "arm_right", "arm_right_4star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");
        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_5star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_4star");
            SetSlot(nSpine, "arm_right", "arm_right_4star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");

        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6star");
            SetSlot(nSpine, "arm_right", "arm_right_6star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");
        }
    }

    /// <summary>
    /// Hero number 3, stars 0 to 11. The legs change once at star 3 and again at star 8.
    /// </summary>
    public static void SetHeroTeam3(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_4_5_6");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_4_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_4_5_6");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_4_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_4_5_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_4_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_4_5_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_5_6");
            SetSlot(nSpine, "arm_right", "arm_right_5_6");
            SetSlot(nSpine, "leg_left", "leg_left_4_5_6");
            SetSlot(nSpine, "leg_right", "leg_right_4_5_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");
        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_4star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");
        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_5star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

        }
    }

    /// <summary>
    /// Hero number 4, stars 0 to 11. Stars 1 to 5 use the matching "_2" to "_6" attachment in every
    /// slot.
    /// </summary>
    public static void SetHeroTeam4(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");
        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_4star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");
        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_5star");
            SetSlot(nSpine, "body", "body_5star");
            SetSlot(nSpine, "arm_left", "arm_left_5star");
            SetSlot(nSpine, "arm_right", "arm_right_5star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");
        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_5star");
            SetSlot(nSpine, "arm_left", "arm_left_5star");
            SetSlot(nSpine, "arm_right", "arm_right_6star");
            SetSlot(nSpine, "leg_left", "leg_left_4star");
            SetSlot(nSpine, "leg_right", "leg_right_4star");
        }
    }

    /// <summary>
    /// Hero number 5, stars 0 to 11. This skeleton has one "arm" slot instead of a left and right
    /// pair, and its legs stay "_6" from star 5 on.
    /// </summary>
    public static void SetHeroTeam5(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm", "arm");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm", "arm_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm", "arm_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm", "arm_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm", "arm_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm", "arm_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm", "arm_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm", "arm_2star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm", "arm_2star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_4star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm", "arm_4star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_5star");
            SetSlot(nSpine, "body", "body_5star");
            SetSlot(nSpine, "arm", "arm_4star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            
        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_5star");
            SetSlot(nSpine, "arm", "arm_6star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
    }

    /// <summary>
    /// Hero number 6, stars 0 to 11, with the same "_2" to "_6" pattern for stars 1 to 5; the legs
    /// change again only at star 10.
    /// </summary>
    public static void SetHeroTeam6(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 9)
        {
            SetSlot(nSpine, "head", "head_4star");
            SetSlot(nSpine, "body", "body_4star");
            SetSlot(nSpine, "arm_left", "arm_left_4star");
            SetSlot(nSpine, "arm_right", "arm_right_4star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 10)
        {
            SetSlot(nSpine, "head", "head_4star");
            SetSlot(nSpine, "body", "body_5star");
            SetSlot(nSpine, "arm_left", "arm_left_5star");
            SetSlot(nSpine, "arm_right", "arm_right_5star");
            SetSlot(nSpine, "leg_left", "leg_left_5star");
            SetSlot(nSpine, "leg_right", "leg_right_5star");
        }
        else if (nStar == 11)
        {
            SetSlot(nSpine, "head", "head_6star");
            SetSlot(nSpine, "body", "body_6star");
            SetSlot(nSpine, "arm_left", "arm_left_6star");
            SetSlot(nSpine, "arm_right", "arm_right_6star");
            SetSlot(nSpine, "leg_left", "leg_left_5star");
            SetSlot(nSpine, "leg_right", "leg_right_5star");
        }
    }

    /// <summary>
    /// Hero number 7 handles stars 0 to 8 only. A star of 9 or more keeps the rebuilt skeleton's
    /// attachments.
    /// </summary>
    public static void SetHeroTeam7(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
        }
    }

    /// <summary>
    /// Hero number 8, stars 0 to 8. Stars 6 to 8 change only head and body.
    /// </summary>
    public static void SetHeroTeam8(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
    }

    /// <summary>
    /// Hero number 9, stars 0 to 8, with the single "arm" slot like hero number 5.
    /// </summary>
    public static void SetHeroTeam9(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm", "arm");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm", "arm_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm", "arm_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm", "arm_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm", "arm_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm", "arm_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm", "arm_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm", "arm_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm", "arm_3star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
    }

    /// <summary>
    /// Hero number 10, stars 0 to 8. From star 7 the legs use "_2star".
    /// </summary>
    public static void SetHeroTeam10(Spine.Unity.SkeletonAnimation nSpine, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head");
            SetSlot(nSpine, "body", "body");
            SetSlot(nSpine, "arm_left", "arm_left");
            SetSlot(nSpine, "arm_right", "arm_right");
            SetSlot(nSpine, "leg_left", "leg_left");
            SetSlot(nSpine, "leg_right", "leg_right");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");
        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
        }
    }

    /// <summary>
    /// Shared setter for hero numbers 11 to 24. Stars 0 to 5 use "_1" to "_6" in every body slot,
    /// and the effect, weapon and wing slots follow the same numbering when their flag is set.
    /// Stars 6 to 8 are left to the per-hero Color method chosen at the end, and above star 8
    /// nothing is set. nHero here is the index.
    /// </summary>
    public static void SetHeroTeam11_12_13_14_15_16_17_18_19_20_21_22_23_24(Spine.Unity.SkeletonAnimation nSpine, int nHero, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "head", "head_1");
            SetSlot(nSpine, "body", "body_1");
            SetSlot(nSpine, "arm_left", "arm_left_1");
            SetSlot(nSpine, "arm_right", "arm_right_1");
            SetSlot(nSpine, "leg_left", "leg_left_1");
            SetSlot(nSpine, "leg_right", "leg_right_1");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "head", "head_2");
            SetSlot(nSpine, "body", "body_2");
            SetSlot(nSpine, "arm_left", "arm_left_2");
            SetSlot(nSpine, "arm_right", "arm_right_2");
            SetSlot(nSpine, "leg_left", "leg_left_2");
            SetSlot(nSpine, "leg_right", "leg_right_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "head", "head_3");
            SetSlot(nSpine, "body", "body_3");
            SetSlot(nSpine, "arm_left", "arm_left_3");
            SetSlot(nSpine, "arm_right", "arm_right_3");
            SetSlot(nSpine, "leg_left", "leg_left_3");
            SetSlot(nSpine, "leg_right", "leg_right_3");

        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "head", "head_4");
            SetSlot(nSpine, "body", "body_4");
            SetSlot(nSpine, "arm_left", "arm_left_4");
            SetSlot(nSpine, "arm_right", "arm_right_4");
            SetSlot(nSpine, "leg_left", "leg_left_4");
            SetSlot(nSpine, "leg_right", "leg_right_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "head", "head_5");
            SetSlot(nSpine, "body", "body_5");
            SetSlot(nSpine, "arm_left", "arm_left_5");
            SetSlot(nSpine, "arm_right", "arm_right_5");
            SetSlot(nSpine, "leg_left", "leg_left_5");
            SetSlot(nSpine, "leg_right", "leg_right_5");
   
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "head", "head_6");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
        }
        // The flags come from SetHeroByStar. A hero without a flag keeps whatever its rebuilt
        // skeleton holds in that slot.
        if (nEffect)
        {
            if (nStar == 0)
            {
                SetSlot(nSpine, "effect", "effect_1");
            }
            else if (nStar == 1)
            {
                SetSlot(nSpine, "effect", "effect_2");
            }
            else if (nStar == 2)
            {
                SetSlot(nSpine, "effect", "effect_3");

            }
            else if (nStar == 3)
            {
                SetSlot(nSpine, "effect", "effect_4");
            }
            else if (nStar == 4)
            {
                SetSlot(nSpine, "effect", "effect_5");
            }
            else if (nStar == 5)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
        }

        if (nWeapon)
        {
            if (nStar == 0)
            {
                SetSlot(nSpine, "weapon", "weapon_1");
            }
            else if (nStar == 1)
            {
                SetSlot(nSpine, "weapon", "weapon_2");
            }
            else if (nStar == 2)
            {
                SetSlot(nSpine, "weapon", "weapon_3");

            }
            else if (nStar == 3)
            {

                SetSlot(nSpine, "weapon", "weapon_4");
            }
            else if (nStar == 4)
            {
                SetSlot(nSpine, "weapon", "weapon_5");
            }
            else if (nStar == 5)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
        }
        if (nWing)
        {
            if (nStar == 0)
            {
                SetSlot(nSpine, "wing", "wing_1");
            }
            else if (nStar == 1)
            {
                SetSlot(nSpine, "wing", "wing_2");
            }
            else if (nStar == 2)
            {
                SetSlot(nSpine, "wing", "wing_3");

            }
            else if (nStar == 3)
            {

                SetSlot(nSpine, "wing", "wing_4");
            }
            else if (nStar == 4)
            {
                SetSlot(nSpine, "wing", "wing_5");
            }
            else if (nStar == 5)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        // The per-hero call runs for every star, but each Color method acts only on stars 6, 7 and
        // 8.
        if (nHero == HERO11_ACCESSIN)
        {
            SetHero11Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO12_SCREAM)
        {
            SetHero12Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO13_NICOLGUNNER)
        {
            SetHero13Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO14_STRONGSISTER)
        {
            SetHero14Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO15_GORILA)
        {
            SetHero15Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO16_HOIT)
        {
            SetHero16Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO17_ROBOTDODO)
        {
            SetHero17Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO18_ANGELGIRL)
        {
            SetHero18Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO19_FUTUREGIRL)
        {
            SetHero19Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO20_DOLSIM)
        {
            SetHero20Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO21_MARIO)
        {
            SetHero21Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO22_SNOWTIER)
        {
            SetHero22Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO23_BITCOIN)
        {
            SetHero23Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
        else if (nHero == HERO24_CRAZY_DOOL)
        {
            SetHero24Color(nSpine, nStar, nEffect, nWeapon, nWing);
        }
       
    }


    /// <summary>
    /// Hero index 10 at stars 6 to 8. The flagged effect, weapon and wing slots stay at "_6", while
    /// the head moves to "_1star" and then "_3star" and the body to "_2star" and then "_3star".
    /// </summary>
    public static void SetHero11Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 11 at stars 6 to 8. The head changes at each star and the legs change at star 8;
    /// the other parts stay "_6".
    /// </summary>
    public static void SetHero12Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }


    /// <summary>
    /// Hero index 12 at stars 6 to 8. The legs switch to "_2star" at star 7, and the head switches
    /// to "_3star" at star 8.
    /// </summary>
    public static void SetHero13Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }


            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }


    /// <summary>
    /// Hero index 13 at stars 6 to 8. Star 7 changes body and legs to "_2star", and star 8 moves
    /// head, body and legs to "_3star".
    /// </summary>
    public static void SetHero14Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {

            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }

            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 14 at stars 6 to 8. Star 8 keeps the "_2star" head and changes body and legs to
    /// "_3star".
    /// </summary>
    public static void SetHero15Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 15, whose effect flag is set by SetHeroByStar. The effect stays "effect_6"
    /// through stars 6 to 8, while the body parts change.
    /// </summary>
    public static void SetHero16Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {

            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 16 at stars 6 to 8. Star 8 is the only one that changes the arms.
    /// </summary>
    public static void SetHero17Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 17, whose weapon flag is set. Its body already uses "body_1star" at star 6, and
    /// its legs change to "_3star" at star 7.
    /// </summary>
    public static void SetHero18Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_1star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_1star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 18 at stars 6 to 8. The body stays "body_1star" through all three.
    /// </summary>
    public static void SetHero19Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_1star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_1star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_1star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 19 has the weapon flag and also gets hand weapons from SetHeroTeam20_Weapon. That
    /// method covers stars 0 to 5 only, so at stars 6 to 8 the hand slots keep their rebuilt
    /// attachments.
    /// </summary>
    public static void SetHero20Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_2star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 20 at stars 6 to 8. The head stays "head_1star" while body, arms and legs change.
    /// </summary>
    public static void SetHero21Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_2star");
            SetSlot(nSpine, "leg_right", "leg_right_2star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 21, with the effect flag. Star 8 changes arms and legs to "_3star" and keeps the
    /// "_2star" body.
    /// </summary>
    public static void SetHero22Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_3star");
            SetSlot(nSpine, "arm_right", "arm_right_3star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Hero index 22, the only hero with the wing flag. Unlike in the other Color methods, its wing
    /// changes too, to "wing_2star" at star 7 and "wing_3star" at star 8.
    /// </summary>
    public static void SetHero23Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_2star");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_3star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_3star");
            }
        }
    }

    /// <summary>
    /// Hero index 23 at stars 6 to 8. The head stays "head_1star" while body, arms and legs step
    /// through the star attachments.
    /// </summary>
    public static void SetHero24Color(Spine.Unity.SkeletonAnimation nSpine, int nStar, bool nEffect, bool nWeapon, bool nWing)
    {
        if (nStar == 6)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_6");
            SetSlot(nSpine, "arm_left", "arm_left_6");
            SetSlot(nSpine, "arm_right", "arm_right_6");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");
            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 7)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_2star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_6");
            SetSlot(nSpine, "leg_right", "leg_right_6");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
        else if (nStar == 8)
        {
            SetSlot(nSpine, "head", "head_1star");
            SetSlot(nSpine, "body", "body_3star");
            SetSlot(nSpine, "arm_left", "arm_left_2star");
            SetSlot(nSpine, "arm_right", "arm_right_2star");
            SetSlot(nSpine, "leg_left", "leg_left_3star");
            SetSlot(nSpine, "leg_right", "leg_right_3star");

            if (nEffect)
            {
                SetSlot(nSpine, "effect", "effect_6");
            }
            if (nWeapon)
            {
                SetSlot(nSpine, "weapon", "weapon_6");
            }
            if (nWing)
            {
                SetSlot(nSpine, "wing", "wing_6");
            }
        }
    }

    /// <summary>
    /// Both hand weapon slots of hero number 20 (index 19) take the matching effect attachment,
    /// "effect_1" to "effect_6" for stars 0 to 5. Other stars set nothing.
    /// </summary>
    public static void SetHeroTeam20_Weapon(Spine.Unity.SkeletonAnimation nSpine, int nHero, int nStar)
    {
        if (nStar == 0)
        {
            SetSlot(nSpine, "weapon_left", "effect_1");
            SetSlot(nSpine, "weapon_right", "effect_1");
        }
        else if (nStar == 1)
        {
            SetSlot(nSpine, "weapon_left", "effect_2");
            SetSlot(nSpine, "weapon_right", "effect_2");
        }
        else if (nStar == 2)
        {
            SetSlot(nSpine, "weapon_left", "effect_3");
            SetSlot(nSpine, "weapon_right", "effect_3");

        }
        else if (nStar == 3)
        {
            SetSlot(nSpine, "weapon_left", "effect_4");
            SetSlot(nSpine, "weapon_right", "effect_4");
        }
        else if (nStar == 4)
        {
            SetSlot(nSpine, "weapon_left", "effect_5");
            SetSlot(nSpine, "weapon_right", "effect_5");
        }
        else if (nStar == 5)
        {
            SetSlot(nSpine, "weapon_left", "effect_6");
            SetSlot(nSpine, "weapon_right", "effect_6");
        }
    }

    /// <summary>
    /// Label for a hero's job: a [RRGGBBAA] colour tag for the job, then a damage-kind word from
    /// HeroJobSort, then a job word. Example: hero 1, ARCHER and MAGIC, gives "[0080FFFF]마법원거리".
    /// Hero 23, job BOOM, gets only the damage-kind word, with no colour tag and no job word.
    /// </summary>
    public static string getJobText(int nHero)
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        if (HeroJob(nHero) == JOB.WARRIOR)
            m_TempStr.Append("[FFD300FF]");
        else if (HeroJob(nHero) == JOB.ARCHER)
            m_TempStr.Append("[0080FFFF]");
        else if (HeroJob(nHero) == JOB.MAGIC)
            m_TempStr.Append("[FF00EDFF]");
        else if (HeroJob(nHero) == JOB.DEFENDER)
            m_TempStr.Append("[72FF00FF]");

        // The damage-kind word is written before the job word.
        if (HeroJobSort(nHero) == JOB_SORT.PYSIC)
            m_TempStr.Append("물리");
        else if (HeroJobSort(nHero) == JOB_SORT.MAGIC)
            m_TempStr.Append("마법");
        else if (HeroJobSort(nHero) == JOB_SORT.MULTI)
            m_TempStr.Append("멀티");

        if (HeroJob(nHero) == JOB.WARRIOR)
            m_TempStr.Append("근접");
        else if (HeroJob(nHero) == JOB.ARCHER)
            m_TempStr.Append("원거리");
        else if (HeroJob(nHero) == JOB.MAGIC)
            m_TempStr.Append("주술사");
        else if (HeroJob(nHero) == JOB.DEFENDER)
            m_TempStr.Append("디펜더");

        return m_TempStr.ToString();
    }

    /// <summary>
    /// Builds one text describing the player's team, with every field prefixed by "$". In order it
    /// writes the first entry of six equipment lists, six starting slots, every DEF.gSTATE value,
    /// five focused rings, the artifact count and list, and the mission clear values.
    /// </summary>
    public static string getHeroListNetworkData()
    {
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("$");
        // The first element of each DEF_Balancing_Weapon list is written with ToString, in the
        // order ARROW, BOW, SHOES, HELMET, ARMOR, WING.
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0].ToString());
        m_TempStr.Append("$");
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0].ToString());
        m_TempStr.Append("$");
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.SHOES)[0].ToString());
        m_TempStr.Append("$");
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0].ToString());
        m_TempStr.Append("$");
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARMOR)[0].ToString());
        m_TempStr.Append("$");
        m_TempStr.Append(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.WING)[0].ToString());

        // Exactly six starting slots are read, so DEF.gHeroStartingList needs at least six
        // entries. A negative entry writes "$-1".
        for (int i = 0; i < 6; i++)
        {
            if (DEF.gHeroStartingList[i] >= 0)
            {
                // A starting hero writes "$index+STAR+PLUS+LEVEL", the reverse of MakeData's
                // LEVEL,PLUS,STAR order, then six weapon fields. Example: hero 3 at star 1, plus
                // 2, level 9 with only slot 0 equipped gives "$3+1+2+9+17+-1+-1+-1+-1+-1" when
                // that weapon's Index is 17.
                int nHeroIndex = DEF.gHeroStartingList[i];

                m_TempStr.Append("$");
                m_TempStr.Append(nHeroIndex.ToString());

                m_TempStr.Append("+");
                m_TempStr.Append(getHero(nHeroIndex, false).STAR.ToString());
                m_TempStr.Append("+");
                m_TempStr.Append(getHero(nHeroIndex, false).PLUS.ToString());
                m_TempStr.Append("+");
                m_TempStr.Append(getHero(nHeroIndex, false).LEVEL.ToString());

                // HEROWEAPON
                for (int j = 0; j < 6; j++)
                {
                    // getHeroWeapon returns a pool position, and the text carries that weapon's
                    // Index value instead. An empty slot writes "+-1".
                    int nWeaponIndex = getHeroWeapon(nHeroIndex, j, false);
                    if (nWeaponIndex >= 0)
                    {
                        nWeaponIndex = gHeroWeaponInfo[nWeaponIndex].Index;
                        m_TempStr.Append("+");
                        m_TempStr.Append(nWeaponIndex.ToString());
                    }
                    else
                        m_TempStr.Append("+-1");
                }
            }
            else
                m_TempStr.Append("$-1");
        }


        // Every DEF.gSTATE value follows, as many as the array holds.
        for (int i = 0; i < DEF.gSTATE.Length; i++)
        {
            m_TempStr.Append("$");
            m_TempStr.Append(DEF.gSTATE[i].ToString());
        }

        // Five ring fields: the ring list entry at the focused index, written through
        // Append(object), or "-1" when GetFocusRingIndex is negative.
        for (int i = 0; i < 5; i++)
        {
            int nIndex = DEF_Balancing_Ring.GetFocusRingIndex(i);
            if (nIndex >= 0)
            {
                m_TempStr.Append("$");
                m_TempStr.Append(DEF_Balancing_Ring.GetListRing()[nIndex]);
            }
            else
                m_TempStr.Append("$-1");
        }


        //Artifact
        m_TempStr.Append("$");
        // The count is written after its own "$", before the gArtifactMax entries. Each entry
        // below 0 is written as -1.
        m_TempStr.Append(DEF.gArtifactMax);
        for (int i = 0; i < DEF.gArtifactMax; i++)
        {
            if (DEF.gArtifactList[i] >= 0)
            {
                m_TempStr.Append("$");
                m_TempStr.Append(DEF.gArtifactList[i]);
            }
            else
                m_TempStr.Append("$-1");
        }

        //HeroMission
        for (int i = 0; i < DEF.gHeroMissionClear.Length; i++)
        {
            // One field per DEF.gHeroMissionClear entry closes the text, with no trailing
            // separator.
            m_TempStr.Append("$");
            m_TempStr.Append(DEF.gHeroMissionClear[i]);
        }
        return m_TempStr.ToString();
    }
}
