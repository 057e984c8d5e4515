/*
 * Holds the player's whole state in static fields and moves it to and from storage. LOAD resets
 * every field through NewPlayer and then overwrites each field whose name is a key of the stored
 * JSON, so a key that a save lacks keeps its starting value. It then passes the hero strings to
 * the balancing classes and refreshes the MySecurity mirrors. SAVE runs the other way: the
 * balancing classes serialize first, then the same reflected field set becomes one JSON string.
 * Currency changes go through the Use* methods so that each mirror follows its field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

/// <summary>
/// The player's state: currencies, progress, lists, timers and ids, with its save and load.
/// Every static field not marked NonSerialized is saved, under its own name, as one JSON string
/// in EncryptedPlayerPrefs "gSave". Cash, GOLD, Diamond, ARTIFACT, SOUL, BestStage and
/// HeroBestHeroMode are mirrored in MySecurity and change only through the setters here.
/// </summary>
public class DEF
{
	/// <summary>
	/// Cap for LEVEL(). Once the loop reaches it, further EXP stays in gSHOWEXP, which can then
	/// exceed gSHOWEXPMAX. Being const, it is excluded from the save by SaveFields.
	/// </summary>
	private const int MAX_LEVEL = 80;

	#region mirrored
	/// <summary>
	/// These fields are private, so they are written only inside this class (NewPlayer, LOAD, the
	/// Use* methods and the HeroBestHeroMode setter). As static fields they are still picked up by
	/// SaveFields and saved under these m_ names.
	/// </summary>
	private static long m_Cash;
	private static long m_Gold;
	private static long m_Diamond;
	private static long m_Artifact;
	private static long m_Soul;
	private static long m_BestStage;
	private static long m_HeroBestHeroMode;

	public static long Cash		{ get { return m_Cash; } }
	public static long GOLD		{ get { return m_Gold; } }
	public static long Diamond	{ get { return m_Diamond; } }
	public static long ARTIFACT	{ get { return m_Artifact; } }
	public static long SOUL		{ get { return m_Soul; } }
	public static long BestStage	{ get { return m_BestStage; } }

	/// <summary>
	/// The best hero-mode stage plus one, so a new player holds 1.
	/// </summary>
	public static long HeroBestHeroMode
	{
		get { return m_HeroBestHeroMode; }
		// Field and mirror are set together. gHeroBestHeroMode below is a read-only alias of the
		// same field.
		set { m_HeroBestHeroMode = value; MySecurity.DetectHeroBestStage = value; }
	}
	public static long gHeroBestHeroMode { get { return m_HeroBestHeroMode; } }
	#endregion

	#region saved
	/// <summary>
	/// Every field in this region is static and not NonSerialized, so it is saved under its field
	/// name. Renaming a field drops its value from existing saves, because LOAD skips names it
	/// doesn't find and the field keeps its NewPlayer value.
	/// </summary>
	public static long HeroFocusHeroMode;
	public static long FocusStage;
	public static long EXP;
	public static int gLevelPoint;
	/// <summary>
	/// Upgrade count per stat, read and raised by STATE and STATE_LEVELUP; NewPlayer sizes it to 9.
	/// </summary>
	public static int[] gSTATE;

	public static int gHeroOpen;
	public static int gHeroOpenStarting;
	public static int[] gHeroStartingList;
	public static int[] gHeroMissionClear;
	private static int[] m_HeroColorBall;
	/// <summary>
	/// SAVE fills this from DEF_Balancing_Hero.MakeData, and LOAD passes it back as gLoadData. Only
	/// that class builds and reads its contents.
	/// </summary>
	private static string m_HeroData;
	private static string m_HeroWeaponData;

	/// <summary>
	/// Counters indexed by EN_MISSION. NewPlayer sizes both arrays to 11, which is the number of
	/// EN_MISSION values.
	/// </summary>
	private static long[] m_Mission;
	private static int[] m_MissionLevel;
	private static int[] m_ArmorMission;

	public static string gListWeaponArrow;
	public static string gListWeaponBow;
	public static string gListWeaponShoes;
	public static string gListWeaponHelmet;
	public static string gListWeaponArmor;
	public static string gListWeaponWing;
	public static string gListRing;
	public static int Slot;
	public static int gPetOpen;
	public static int gPetIndex;

	/// <summary>
	/// Packed artifact codes as read by DEF_Balancing_Artifact, with -1 for an empty slot.
	/// GetArtifact fills only the first gArtifactMax slots, while IsHaveThisItem scans all 12.
	/// </summary>
	public static int[] gArtifactList;
	public static int gArtifactMax;
	public static long gArtifactShopIndex;
	public static long gArtifactShopTime;
	public static int gArtifactShopADDCount;

	public static int gBestInfinite;
	public static int gInfiniteBestTotal;
	public static int gInfiniteIngTotal;
	/// <summary>
	/// Hero per summon-bar place of the infinite dungeon, -1 when empty. Each
	/// scroll_item_infinite_starting_field reads its own index here.
	/// </summary>
	public static int[] gInfiniteStarting;
	public static int[] gInfiniteHeroCount;
	public static int gInfinityTicket;

	public static int gMissionDungeonLevel;
	public static int gMissionDungeonLevelFocus;
	public static int gMissionDungeonTicket;
	public static long gMissionDungeonTicketTime;
	public static long gMissionDungeonDayTime;
	public static int[] gMissionDungeonReward;
	public static int[] gModeMissionDungeonStarting;

	public static long gHeroTicket;
	public static long gHeroTicketTime;
	public static long gHeroTicketTimeMonth;
	public static long gAutoTicket;
	public static int gAuto50Count;
	public static int gAutoType;

	public static int gPVPAutoMode;
	public static int gRefreshPVP;
	public static int gRanking;
	public static string gOtherID;

	public static long gSkill_1_Weapon;
	public static long gSkill_2_Gold;
	public static long gSkill_3_Skill;
	public static long gSkill_4_Pet;
	public static long gSkill_1_Video_Weapon;
	public static long gSkill_2_Video_Gold;
	public static long gSkill_3_Video_Skill;
	public static long gSkill_4_Video_Pet;

	public static long gBonusTime;
	public static long gBonusWeaponTime;
	public static long gVideoCashTime;
	public static long gVideoGoldTime;
	/// <summary>
	/// Day of the last daily package payout, -1 while the package is not bought.
	/// </summary>
	public static long g3000VIPGold;
	public static long g3000VIPRuby;

	public static int gEventGift1;
	public static int gEventGift2;
	public static int gEventGift3;
	public static int gEventGift4;
	public static int gEventGift5;
	public static int gEventHero1;
	public static int gEventHero2;
	public static int gEventHero3;
	public static int gEventHeroCount;

	public static string gBonus;
	public static int gRatingStage;
	public static int gTutorialAuto;
	public static int gTutorialBonusWeapon;
	public static int gTutorialHeroLevelUP;
	public static int gLevelUPCount;
	public static int gPlusUPCount;
	public static int gSound;

	public static string gRankingID;
	public static string gCloudID;
	public static long gPuchaseTotal;
	public static long gTotalCash;
	public static long gTotalGold;
	#endregion

	#region session
	/// <summary>
	/// NonSerialized keeps these session fields out of SaveFields. NewPlayer doesn't reset them
	/// either, so they keep their values across LOAD calls. gSaveData holds the last JSON that SAVE
	/// produced.
	/// </summary>
	[System.NonSerialized] public static string gSaveData = string.Empty;
	[System.NonSerialized] public static string gGiftList = string.Empty;
	[System.NonSerialized] public static long gServerTime;
	[System.NonSerialized] public static long gServerTimeBase;
	[System.NonSerialized] public static string gInfo_OSVer = string.Empty;
	[System.NonSerialized] public static string gInfo_TEL = string.Empty;
	[System.NonSerialized] public static string gInfo_VerCode = string.Empty;
	[System.NonSerialized] public static string gInfo_VerName = string.Empty;
	[System.NonSerialized] public static string gInfo_Package = string.Empty;
	[System.NonSerialized] public static string TSTORE_URL = string.Empty;
	[System.NonSerialized] public static string gGooglePlayMail = string.Empty;
	[System.NonSerialized] public static bool gInit;
	[System.NonSerialized] public static bool gBACKKEY;
	/// <summary>
	/// Written only as a side effect of LEVEL(), so it is stale until LEVEL runs again after EXP
	/// changes.
	/// </summary>
	[System.NonSerialized] public static long gSHOWEXP;
	[System.NonSerialized] public static long gSHOWEXPMAX;
	[System.NonSerialized] public static int gAutoSkill;
	[System.NonSerialized] public static int gMissionDungeonPlay;
	#endregion

	public static string TEL			{ get { return gInfo_TEL; } }
	/// <summary>
	/// Plain aliases over saved fields, with no MySecurity mirror behind them.
	/// </summary>
	public static long HeroTicket		{ get { return gHeroTicket; } set { gHeroTicket = value; } }
	public static long AutoTicket		{ get { return gAutoTicket; } set { gAutoTicket = value; } }
	public static int LevelPoint		{ get { return gLevelPoint; } set { gLevelPoint = value; } }

	#region currency
	public static void UseCash(long nCash)
	{
		// The amount is added, so a spend passes a negative value. The result is stored as it is,
		// even below zero, and the mirror is set from the new field value.
		m_Cash += nCash;
		MySecurity.DetectCash = m_Cash;
	}
	public static void UseGold(long nGold)
	{
		m_Gold += nGold;
		MySecurity.DetectCoin = m_Gold;
	}
	public static void UseDiamond(long nDiamond)
	{
		m_Diamond += nDiamond;
		MySecurity.DetectDiamond = m_Diamond;
	}
	public static void UseArtifact(long nArtifact)
	{
		m_Artifact += nArtifact;
		MySecurity.DetectArtifact = m_Artifact;
	}
	/// <summary>
	/// Purchases and rewards; cash and gold grants also count into the totals pop_loading reports.
	/// </summary>
	public static void UseCashIAP(long nCash)
	{
		UseCash(nCash);
		// Only this path counts into the total; calling UseCash directly leaves gTotalCash
		// unchanged.
		gTotalCash += nCash;
	}
	public static void UseGoldIAP(long nGold)
	{
		UseGold(nGold);
		gTotalGold += nGold;
	}
	public static void UseDiamondIAP(long nDiamond)
	{
		// Unlike cash and gold, diamond grants add to no total.
		UseDiamond(nDiamond);
	}
	#endregion

	#region progress
	/// <summary>
	/// Level 1 needs 50 EXP, level 2 needs 100 more, and so on up to MAX_LEVEL. Also fills
	/// gSHOWEXP/gSHOWEXPMAX with the progress inside the current level.
	/// </summary>
	public static int LEVEL()
	{
		// Climbs from level 1, subtracting each level's cost of tLevel * 50. Example: EXP 170 pays
		// 50 (level 2, 120 left), then 100 (level 3, 20 left). Since 20 < 150 the loop stops, so
		// LEVEL returns 3 with gSHOWEXP 20 and gSHOWEXPMAX 150.
		int tLevel = 1;
		long tExp = EXP;
		while (tLevel < MAX_LEVEL && tExp >= tLevel * 50L)
		{
			tExp -= tLevel * 50L;
			tLevel++;
		}
		gSHOWEXP = tExp;
		gSHOWEXPMAX = tLevel * 50L;
		return tLevel;
	}

	public static int STATE(int nState)
	{
		// nState must lie inside the array: 0..8 as NewPlayer sizes it, or the length of whatever
		// array a save supplied.
		return gSTATE[nState];
	}
	public static void STATE_LEVELUP(int nState)
	{
		gSTATE[nState]++;
	}

	/// <summary>
	/// Emblem tier from the best stage, one tier per 100 stages.
	/// </summary>
	public static int Grade(long nStage)
	{
		// Integer division: stages 0..99 give 0, and stage 250 gives 2.
		return (int)(nStage / 100);
	}

	public static int getHeroColorBall(int nHero)
	{
		return m_HeroColorBall[nHero];
	}
	public static void UseHeroColorBall(int nHero, int nCount)
	{
		// The count is added, so a negative nCount spends balls.
		m_HeroColorBall[nHero] += nCount;
	}

	public static int getMissionClear(int nIndex, bool nOther)
	{
		// With nOther, the opponent's list from pop_pvp is read instead of the player's.
		if (nOther)
			return pop_pvp.gOtherMissionClear[nIndex];
		return gHeroMissionClear[nIndex];
	}

	public static long MISSION(int nMission)
	{
		return m_Mission[nMission];
	}
	public static int MISSION_LEVEL(int nMission)
	{
		return m_MissionLevel[nMission];
	}
	public static void MISSION_LEVELUP(int nMission)
	{
		m_MissionLevel[nMission]++;
	}
	public static void MISSION_DO(int nMission)
	{
		// Adds one per call; the EN_MISSION overload below only casts to this index.
		m_Mission[nMission]++;
	}
	public static void MISSION_DO(EN_MISSION nMission)
	{
		MISSION_DO((int)nMission);
	}

	/// <summary>
	/// Below 0 the set-level reward can be claimed; ARMOR_MISSION_FINISH marks it taken.
	/// </summary>
	public static int ARMOR_MISSION(int nIndex)
	{
		return m_ArmorMission[nIndex];
	}
	public static void ARMOR_MISSION_FINISH(int nIndex)
	{
		// Sets 1 whatever the previous value was, so finishing twice changes nothing more.
		m_ArmorMission[nIndex] = 1;
	}
	#endregion

	#region save_load
	/// <summary>
	/// Starting values of a new player.
	/// </summary>
	private static void NewPlayer()
	{
		// Runs at the start of every LOAD, so these values are also the defaults for any field
		// that a save lacks.
		m_Cash = 0; m_Gold = 0; m_Diamond = 0; m_Artifact = 0; m_Soul = 0; m_BestStage = 0;
		m_HeroBestHeroMode = 1;
		HeroFocusHeroMode = 1;
		FocusStage = 0;
		EXP = 0;
		gLevelPoint = 0;
		gSTATE = new int[9];

		gHeroOpen = 1;
		gHeroOpenStarting = 1;
		// Place 0 holds hero 0; the other five places are empty (-1).
		gHeroStartingList = new int[] { 0, -1, -1, -1, -1, -1 };
		gHeroMissionClear = new int[60];
		m_HeroColorBall = new int[DEF_Balancing_Hero.MAX_HERO];
		m_HeroData = string.Empty;
		m_HeroWeaponData = string.Empty;

		m_Mission = new long[11];
		m_MissionLevel = new int[11];
		// Mission levels start at 1, while the counters start at 0.
		for (int i = 0; i < m_MissionLevel.Length; i++) m_MissionLevel[i] = 1;
		m_ArmorMission = new int[21];
		for (int i = 0; i < m_ArmorMission.Length; i++) m_ArmorMission[i] = -1;

		gListWeaponArrow = "1-0";
		gListWeaponBow = "1-0";
		gListWeaponShoes = "1-0";
		gListWeaponHelmet = "1-0";
		gListWeaponArmor = "1-0";
		gListWeaponWing = "1-0";
		gListRing = string.Empty;
		Slot = 1;
		gPetOpen = 0;
		gPetIndex = -1;

		gArtifactList = new int[12];
		for (int i = 0; i < gArtifactList.Length; i++) gArtifactList[i] = -1;
		gArtifactMax = 1;
		gArtifactShopIndex = 0;
		gArtifactShopTime = 0;
		gArtifactShopADDCount = 0;

		gBestInfinite = 0;
		gInfiniteBestTotal = 0;
		gInfiniteIngTotal = 0;
		gInfiniteStarting = new int[24];
		for (int i = 0; i < gInfiniteStarting.Length; i++) gInfiniteStarting[i] = -1;
		gInfiniteHeroCount = new int[24];
		gInfinityTicket = 0;

		gMissionDungeonLevel = 0;
		gMissionDungeonLevelFocus = 0;
		gMissionDungeonTicket = 3;
		gMissionDungeonTicketTime = 0;
		gMissionDungeonDayTime = 0;
		gMissionDungeonReward = new int[30];
		gModeMissionDungeonStarting = new int[] { 0, 6, 9, 14, 20, 22 };

		gHeroTicket = 10;
		gHeroTicketTime = 0;
		gHeroTicketTimeMonth = -1;
		gAutoTicket = 0;
		gAuto50Count = 0;
		gAutoType = 0;

		gPVPAutoMode = 0;
		gRefreshPVP = 0;
		gRanking = 0;
		gOtherID = string.Empty;

		gSkill_1_Weapon = 0; gSkill_2_Gold = 0; gSkill_3_Skill = 0; gSkill_4_Pet = 0;
		gSkill_1_Video_Weapon = 0; gSkill_2_Video_Gold = 0; gSkill_3_Video_Skill = 0; gSkill_4_Video_Pet = 0;

		gBonusTime = 0;
		gBonusWeaponTime = 0;
		gVideoCashTime = 0;
		gVideoGoldTime = 0;
		g3000VIPGold = -1;
		g3000VIPRuby = -1;

		gEventGift1 = 0; gEventGift2 = 0; gEventGift3 = 0; gEventGift4 = 0; gEventGift5 = 0;
		gEventHero1 = -1; gEventHero2 = -1; gEventHero3 = -1;
		gEventHeroCount = 0;

		gBonus = string.Empty;
		gRatingStage = 0;
		gTutorialAuto = 0;
		gTutorialBonusWeapon = 0;
		gTutorialHeroLevelUP = 0;
		gLevelUPCount = 0;
		gPlusUPCount = 0;
		gSound = 1;

		gRankingID = string.Empty;
		gCloudID = string.Empty;
		gPuchaseTotal = 0;
		gTotalCash = 0;
		gTotalGold = 0;
	}

	/// <summary>
	/// Gathers every static field of DEF, public or private, except consts (IsLiteral, such as
	/// MAX_LEVEL) and NonSerialized fields. SAVE and LOAD both use this set and match values by
	/// field name, so the order GetFields returns doesn't matter.
	/// </summary>
	private static FieldInfo[] SaveFields()
	{
		List<FieldInfo> tList = new List<FieldInfo>();
		foreach (FieldInfo tField in typeof(DEF).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!tField.IsLiteral && !tField.IsDefined(typeof(System.NonSerializedAttribute), false))
				tList.Add(tField);
		}
		return tList.ToArray();
	}

	/// <summary>
	/// Reads "gSave" (a new player when it is empty), hands the hero, weapon and ring lists to the
	/// balancing classes and refills every MySecurity mirror under new keys.
	/// </summary>
	public static void LOAD()
	{
		MySecurity.SetDetectKey();

		// Reset before reading, so fields absent from the save keep their new-player values.
		NewPlayer();
		string tSave = EncryptedPlayerPrefs.GetString("gSave");
		if (tSave.Length > 0)
		{
			JsonData tData = JsonMapper.ToObject(tSave);
			foreach (FieldInfo tField in SaveFields())
			{
				// Keys the save lacks are skipped, and JSON keys with no matching field are never
				// read.
				if (!tData.ContainsKey(tField.Name))
					continue;
				JsonData tValue = tData[tField.Name];
				// long, int and string use LitJson's JsonData conversions. Any other type, here
				// the arrays, is written back to JSON text and mapped to the field's own type.
				if (tField.FieldType == typeof(long))			tField.SetValue(null, (long)tValue);
				else if (tField.FieldType == typeof(int))		tField.SetValue(null, (int)tValue);
				else if (tField.FieldType == typeof(string))	tField.SetValue(null, (string)tValue);
				else											tField.SetValue(null, JsonMapper.ToObject(tValue.ToJson(), tField.FieldType));
			}
		}

		DEF_Balancing_Hero.gLoadData = m_HeroData;
		DEF_Balancing_Hero.gLoadWeaponData = m_HeroWeaponData;
		DEF_Balancing_Hero.Init();
		DEF_Balancing_Weapon.Init();
		DEF_Balancing_Ring.Init();

		// The mirrors are written only after every field holds its final value, whether loaded or
		// default.
		MySecurity.DetectCash = m_Cash;
		MySecurity.DetectCoin = m_Gold;
		MySecurity.DetectDiamond = m_Diamond;
		MySecurity.DetectArtifact = m_Artifact;
		MySecurity.DetectSoul = m_Soul;
		MySecurity.DetectBestStage = m_BestStage;
		MySecurity.DetectHeroBestStage = m_HeroBestHeroMode;

		// gInit is a session field, so it is false at each start until the first LOAD finishes.
		gInit = true;
	}

	/// <summary>
	/// Gathers the state into gSaveData and stores it; stores nothing while RootInit.gSaveBlock is
	/// set. SAVE_NOW writes it to disk.
	/// </summary>
	public static void SAVE()
	{
		// While blocked, neither the balancing data nor gSaveData is refreshed.
		if (RootInit.gSaveBlock)
			return;

		// The hero strings are built before the reflection below, because m_HeroData and
		// m_HeroWeaponData are part of the saved field set.
		m_HeroData = DEF_Balancing_Hero.MakeData();
		m_HeroWeaponData = DEF_Balancing_Hero.MakeWeaponData();
		DEF_Balancing_Weapon.MakeData();
		DEF_Balancing_Ring.MakeData();

		Dictionary<string, object> tData = new Dictionary<string, object>();
		// Each value is boxed as it is, arrays included, and LitJson writes it under the field
		// name, the same name LOAD looks up.
		foreach (FieldInfo tField in SaveFields())
			tData[tField.Name] = tField.GetValue(null);
		gSaveData = JsonMapper.ToJson(tData);
		EncryptedPlayerPrefs.SetString("gSave", gSaveData);
	}

	public static void SAVE_NOW()
	{
		PlayerPrefs.Save();
	}
	#endregion

	#region helpers
	/// <summary>
	/// Color from 0-255 components.
	/// </summary>
	public static Color COLOR(float nR, float nG, float nB)
	{
		// Example: COLOR(255, 128, 0) gives (1, about 0.502, 0) with alpha 1.
		return new Color(nR / 255f, nG / 255f, nB / 255f);
	}

	public static void DEBUG(string nText)
	{
		Debug.Log(nText);
	}

	public static string GetGoldString(long nGold)
	{
		// Groups thousands with the current culture's separator, so 1234567 prints as 1,234,567
		// under en-US.
		return nGold.ToString("#,0");
	}

	/// <summary>
	/// Seconds as RootGlobal.GetIngTimeFormat shows them; with nFull, always "hh:mm:ss" counting
	/// every hour. Null when nTime is 0 or less.
	/// </summary>
	public static string GetIngTimeFormat(long nTime, bool nFull = false)
	{
		// Without nFull, or for 0 and negative times, the RootGlobal formatter decides the result.
		if (!nFull || nTime <= 0)
			return RootGlobal.GetIngTimeFormat(nTime);
		// Hours don't wrap at 24: 90061 seconds gives "25:01:01".
		return string.Format("{0:00}:{1:00}:{2:00}", nTime / 3600, nTime / 60 % 60, nTime % 60);
	}
	#endregion
}
