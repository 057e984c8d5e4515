/*
 * Holds the game's Korean display text in static lookup tables and turns numeric keys into
 * strings. Init fills the arrays in one pass, by index. The indices line up with the RING,
 * MISSION, GRADE and LABEL enums and with hero, artifact and equipment numbers, and SetWeaponName
 * fills the equipment-set tables. Anything read before Init runs, or at an index Init never
 * assigns, is null. Alert and button text is built on request instead: GetString sends a TAG
 * through the switch in GetString_KR. GetIngTimeFormat turns a second count into a clock or day
 * string, reusing static builder and field state from one call to the next.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// Everything used here is static, so no instance or scene setup is needed to read the tables. A
/// caller does need Init to have run first, because every array is created at its full size but
/// with all entries null.
/// </summary>
public class RootGlobal : MonoBehaviour {

	/// <summary>
	/// Implicit values run from ATT = 0 to RECOVER_KILL = 17, the same indices Init fills in
	/// RING_NAME and RING_TEXT. So (int)RING.ICE_ARROW = 11 reads entry 11 of both arrays.
	/// Inserting a member anywhere except the end shifts every later value and breaks that pairing.
	/// </summary>
	public enum RING{ATT,SPD,HP,MP,MP_REFILL,LUCK,CRT,SKILL,SKILL_LV,PUSH,SUPERCRT,ICE_ARROW,X2_ARROW,X2_PUSH,THROUGH,CROSS_ATT,RECOVER_CRT,RECOVER_KILL}
	/// <summary>
	/// SKILL = 0 through ARROW_MAKE = 10 match the eleven entries Init writes into MISSION_TEXT,
	/// indices 0 to 10. The other nine slots of that 20-entry array stay null.
	/// </summary>
	public enum MISSION{SKILL,STAGE,RING_MAKE,RING_GATCHA,WEAPON_GATCHA,BOW_MAKE,HELMET_MAKE,ARMOR_MAKE,WING_MAKE,SHOES_MAKE,ARROW_MAKE}
	/// <summary>
	/// GUN = 0 through RARE = 5 give six usable values, and MAX = 6 equals the length of GRADE_NAME
	/// and GRADE_COLOR. Valid lookups in those arrays are therefore 0 to MAX - 1, and indexing with
	/// MAX itself throws IndexOutOfRangeException.
	/// </summary>
	public enum GRADE{GUN,MYTHICAL,LEGENDARY,EPIC,SPECIAL,RARE,MAX}
	/// <summary>
	/// The values follow the TEXT indices Init assigns: STATE_CALL_MAX = 10, TEXT_SELL = 11,
	/// TEXT_RANK_GRADE = 12, TEXT_RANK_TOTAL = 13, STATE_NEED_ENERGY = 14 and STATE_JOB = 15. A new
	/// label needs a matching TEXT[n] line in Init, or its lookup returns null.
	/// </summary>
	public enum LABEL{STATE_ATT,STATE_SPD,STATE_HP,STATE_MP,STATE_MP_REFILL,STATE_LUCK,STATE_CRT,STATE_SKILL,STATE_SKILL_LEVEL,STATE_PUSH,STATE_CALL_MAX,TEXT_SELL,TEXT_RANK_GRADE,TEXT_RANK_TOTAL,STATE_NEED_ENERGY,STATE_JOB}

	/// <summary>
	/// The ALERT members take implicit values 0 to 69, ending at ALERT_NEED_6STARMAX. Adding more
	/// than 30 would make one equal TEXT_OK's 100, and GetString_KR would then stop compiling
	/// because two case labels share a constant. Inserting a member in the middle renumbers every
	/// ALERT member after it.
	/// </summary>
	public enum TAG{ALERT_NETWORK_ING,ALERT_NETWORK_ERROR,ALERT_FAULT_GIFT,ALERT_EMPTY, ALERT_FAULT_COUPON,
		ALERT_LOAD_NODATA, ALERT_FINISH_SAVE, ALERT_FINISH_LOAD, ALERT_DATA_SAVE, ALERT_DATA_LOAD, 
		ALERT_SAVE_ALREADY, ALERT_SAVE_RECOVERY, ALERT_RANKING_ID_SUCCESS, ALERT_RANKING_ID_EXIST, 
		ALERT_RANKING_ID_NEED, ALERT_RANKING_ID_MAKE_TITLE, ALERT_RANKING_ID_SHORT, ALERT_LESS_CASH,
		ALERT_LESS_GOLD, ALERT_DONOT_AUTO, ALERT_CHANGE_GOLD, ALERT_DUPLICATE_RING, ALERT_NEED_5RING,
		ALERT_YET_DUNGEON, ALERT_YET_RANKING, ALERT_MAX_WEAPON, ALERT_DON_USE_ID, ALERT_LESS_TICKET, ALERT_YET_HERO,
		ALERT_NEED_ARROW_LEVEL,ALERT_NO_HERO,ALERT_NO_READY_HERO, ALERT_MAX_LEVEL_HERO, ALERT_MAX_PLUS_HERO,
		ALERT_WEAPON_OVER,ALERT_WEAPON_OVER_SHOW,ALERT_AUTO_BLOCK,ALERT_LOAD_LOW,ALERT_NOT_YET,ALERT_LESS_SOUL,ALERT_MAX_STAR_HERO,ALERT_EXIST_READY_UPGRADE_HERO,
		ALERT_IAP_FINISH,ALERT_FAULT_INAPP,ALERT_TUTORIAL_NEW_HERO,ALERT_TUTORIAL_WEAPON,ALERT_TUTORIAL_AUTO,ALERT_TUTORIAL_LEVELUP,
		ALERT_MAX_PLUS_END,ALERT_NEED_EQUAL_SORT, ALERT_SOON, ALERT_PVP_LOCK_50STAGE, ALERT_NEED_500AUTO, ALERT_NEED_UPGRADE_PVP,ALERT_PVP_STOP,
		ALERT_LESS_ARTIFACT, ALERT_DUPLICATE_ARTIFACT, ALERT_MAX_ARTIFACT,ALERT_ARTIFACT_REFRESH, ALERT_INFINITE_LOCK_100STAGE, ALERT_INFINITE_RESET,
		ALERT_INFINITE_NOTREADY,ALERT_NO_EVENT_HERO,ALERT_HERO_EVENT_FINISH,ALERT_MISSION_LOCK_200STAGE,ALERT_NEED_MAX_HERO,ALERT_LESS_DIAMOND,ALERT_YET_COLOR456,ALERT_NEED_COLORBALL,ALERT_NEED_6STARMAX,
		/// <summary>
		/// TEXT_OK restarts numbering at 100, so the twenty TEXT members run from 100 to 119
		/// whatever the ALERT block holds.
		/// </summary>
		TEXT_OK=100,TEXT_INPUT,TEXT_YES,TEXT_NO,TEXT_GET_WEAPON_LEVEL,TEXT_FIRST_REWARD,TEXT_AUTO_ING,TEXT_ALERT_RETRY, TEXT_RETRY,TEXT_HERO_OPEN_STAGE, TEXT_STAGE_SOULINFO, TEXT_LEVELUP_RATE,
		TEXT_PET_TEXT,TEXT_PET_LOCK,TEXT_LOCK_STATG,TEXT_OPEN_READY,TEXT_MISSION_READY,TEXT_MISSION_YET,TEXT_STAGE_TIP_MISSIONDUNGEON, TEXT_STAGE_TIP_PVP,
		/// <summary>
		/// TIP_1 = 2001 through TIP_7 = 2007 form a third numbered range, well clear of the TEXT
		/// block.
		/// </summary>
		TIP_1=2001,TIP_2,TIP_3,TIP_4,TIP_5,TIP_6, TIP_7}

	/// <summary>
	/// Six bracketed hex colour tags, one per GRADE value below MAX. They have the same form as the
	/// tags inside several strings in this file, where [-] closes a tag. The entry at a grade's
	/// index is meant to go in front of text drawn in that grade's colour.
	/// </summary>
	public static string[] GRADE_COLOR = { "[FFFFFFFF]" , "[09FF00FF]" , "[0041FFFF]" , "[FF00EDFF]" , "[FF0000FF]" , "[FFC300FF]" } ;
	/// <summary>
	/// Indexed by the LABEL enum values. Init assigns only indices 0 to 15, so entries 16 to 99
	/// stay null.
	/// </summary>
	public static string[] TEXT = new string[100] ;
	public static string[] WEAPON_SET = new string[100] ;
	/// <summary>
	/// The first dimension is the equipment slot and the second is the set number from
	/// SetWeaponName. Slots 0 to 5 take the arrow, bow, shoes, helmet, armor and wing arguments in
	/// that order. Init fills set numbers 0 to 20.
	/// </summary>
	public static string[,] WEAPON_NAME = new string[6,100] ;
	public static string[] GRADE_NAME = new string[6] ;
	public static string[] RING_NAME = new string[100] ;
	public static string[] RING_TEXT = new string[100] ;
	public static string[] HEROS_WEAPON_NAME = new string[100];
	public static string[] HEROS_WEAPON_TEXT = new string[100];
	public static string[] MISSION_TEXT = new string[20] ;
	public static string[] HERO_NAME = new string[100] ;
	/// <summary>
	/// Rows are hero numbers and the nine columns are skill slots. Columns 0 to 5 are per-hero
	/// skill names and columns 6 to 8 repeat the same three colour-up names for every hero.
	/// HERO_SKILL below uses the same layout for the matching descriptions.
	/// </summary>
	public static string[,] HERO_SKILL_NAME = new string [100,9] ;
	/// <summary>
	/// Same [hero, slot] layout as HERO_SKILL_NAME, so a row and column pair names a skill in one
	/// array and describes it in the other. Rows that Init never fills keep null in all nine
	/// columns.
	/// </summary>
	public static string[,] HERO_SKILL = new string[100,9] ;
	public static string[] PET_NAME =  new string[50] ;
	public static string[] TEXT_SPEED = new string[6] ;

	/// <summary>
	/// Three entries each, one name and one coloured set-bonus line per group, matching in count
	/// the three groups of six entries in HEROS_WEAPON_NAME.
	/// </summary>
	public static string[] HEROS_WEAPON_SET_NAME =  new string[3] ;
	public static string[] HEROS_WEAPON_SET_TEXT =  new string[3] ;

	public static string[] ARTIFACT_NAME =  new string[100] ;
	public static string[] ARTIFACT_TEXT =  new string[100] ;

	/// <summary>
	/// Init fills only entries 0 to 5 of these 30-slot arrays, stepping through them with the local
	/// counter at the end of the method.
	/// </summary>
	public static string[] HERO_MISSION_TITLE = new string[30] ;
	public static string[] HERO_MISSION_TEXT = new string[30] ;

	/// <summary>
	/// Template strings with a [%] token, set by Init. Nothing in this file replaces the token, so
	/// the code that displays them has to substitute the value.
	/// </summary>
	public static string HERO_MISSION_TEXT_TITLE ;
	public static string HERO_MISSION_TEXT_COLOR_TITLE ;



	/// <summary>
	/// Writes every table entry by direct index. Calling it twice just overwrites the same slots
	/// with the same strings. Any slot not named here keeps its default null, so readers must check
	/// for null, not for string.Empty.
	/// </summary>
	public static void Init(){

		// The TEXT indices follow the LABEL enum. Statements such as TEXT[9] before TEXT[7] are
		// not in numeric order, but the result does not depend on order because each line targets
		// its own index.
		TEXT[0] = "공격력" ;
		TEXT[1] = "공격속도" ;
		TEXT[2] = "HP" ;
		TEXT[3] = "MP" ;
		TEXT[4] = "MP회복량" ;
		TEXT[5] = "치명확률" ;
		TEXT[6] = "치명피해" ;
		TEXT[9] = "넉백" ;
		TEXT[7] = "스킬추가피해" ;

		TEXT[8] = "스킬레벨" ;
		TEXT[10] = "최대소환수" ;
		TEXT[14] = "소환에너지" ;
		TEXT[11] = "판매할 모든 장비를 선택하세요" ;
		TEXT[12] = "[%]위" ;
		TEXT[13] = "현재 접속 인원: [%] 명" ;
		TEXT[15] = "직업" ;

		// Six speed words in index order 0 to 5, matching the six-entry size of TEXT_SPEED.
		TEXT_SPEED[0] = "매우빠름" ;
		TEXT_SPEED[1] = "빠름" ;
		TEXT_SPEED[2] = "보통" ;
		TEXT_SPEED[3] = "느림" ;
		TEXT_SPEED[4] = "매우느림" ;
		TEXT_SPEED[5] = "없음" ;
	

		// Each call fills WEAPON_SET for one set number and all six slot names for it in
		// WEAPON_NAME. Set numbers must stay below 100, the second dimension of WEAPON_NAME, or
		// the call throws.
		SetWeaponName(0,"그냥 세트","그냥 화살","그냥 활","그냥 신발","그냥 얼굴","그냥 가슴","그냥 화살통") ;
		SetWeaponName(1,"형님 세트","형님 화살","형님 활","형님 신발","형님 헬멧","형님 갑옷","형님 화살통") ;
		SetWeaponName(2,"멋진 세트","멋진 화살","멋진 활","멋진 신발","멋진 헬멧","멋진 갑옷","멋진 날개") ;
		SetWeaponName(3,"날렵한 세트","날렵한 화살","날렵한 활","날렵한 신발","날렵한 헬멧","날렵한 갑옷","날렵한 날개") ;
		SetWeaponName(4,"로빈 세트","로빈 화살","로빈 활","로빈 신발","로빈 헬멧","로빈 갑옷","로빈 날개") ;
		SetWeaponName(5,"오빠 세트","오빠 화살","오빠 활","오빠 신발","오빠 헬멧","오빠  갑옷","오빠  날개") ;
		SetWeaponName(6,"무거운 세트","무거운 화살","무거운 활","무거운 신발","무거운 헬멧","무거운 갑옷","무거운 날개") ;
		SetWeaponName(7,"비싼 세트","비싼 화살","비싼 활","비싼 신발","비싼 헬멧","비싼 갑옷","비싼 날개") ;
		SetWeaponName(8,"영웅 세트","영웅 화살","영웅 활","영웅 신발","영웅 헬멧","영웅 갑옷","영웅 날개") ;
		SetWeaponName(9,"로봇 세트","로봇 화살","로봇 활","로봇 신발","로봇 헬멧","로봇 갑옷","로봇 날개") ;


		SetWeaponName(10,"대장 세트","대장 화살","대장 활","대장 신발","대장 헬멧","대장 갑옷","대장 날개") ;
		SetWeaponName(11,"강철 세트","강철 화살","강철 활","강철 신발","강철 헬멧","강철 갑옷","강철 날개") ;
		SetWeaponName(12,"불멸 세트","불멸 화살","불멸 활","불멸 신발","불멸 헬멧","불멸 갑옷","불멸 날개") ;
		SetWeaponName(13,"무쇠 세트","무쇠 화살","무쇠 활","무쇠 신발","무쇠 헬멧","무쇠 갑옷","무쇠 날개") ;
		SetWeaponName(14,"투지 세트","투지 화살","투지 활","투지 신발","투지 헬멧","투지 갑옷","투지 날개") ;
		SetWeaponName(15,"용왕 세트","용왕 화살","용왕 활","용왕 신발","용왕 헬멧","용왕 갑옷","용왕 날개") ;
		SetWeaponName(16,"루이백작 세트","루이백작 화살","루이백작 활","루이백작 신발","루이백작 헬멧","루이백작 갑옷","루이백작 날개") ;
		SetWeaponName(17,"스파르타 세트","스파르타 화살","스파르타 활","스파르타 신발","스파르타 헬멧","스파르타 갑옷","스파르타 날개") ;
		SetWeaponName(18,"캡틴 세트","캡틴 화살","캡틴 활","캡틴 신발","캡틴 헬멧","캡틴 갑옷","캡틴 날개") ;
		SetWeaponName(19,"사자후 세트","사자후 화살","사자후 활","사자후 신발","사자후 헬멧","사자후 갑옷","사자후 날개") ;
		SetWeaponName(20,"각시탈 세트","각시탈 화살","각시탈 활","각시탈 신발","각시탈 헬멧","각시탈 갑옷","각시탈 날개") ;


		// The six grade labels line up by index with GRADE_COLOR and with GRADE values 0 to 5.
		GRADE_NAME[0] = "[노멀]" ;
		GRADE_NAME[1] = "[고급]" ;
		GRADE_NAME[2] = "[마법]" ;
		GRADE_NAME[3] = "[희귀]" ;
		GRADE_NAME[4] = "[영웅]" ;
		GRADE_NAME[5] = "[전설]" ;

		// Indices are the RING enum values. The [00] token in each matching RING_TEXT entry is not
		// filled in this file, so the caller must replace it with the ring's number.
		RING_NAME[0] = "용기의 반지" ;
		RING_NAME[1] = "신속의 반지" ;
		RING_NAME[2] = "강인한 반지" ;
		RING_NAME[3] = "현명한 반지" ;
		RING_NAME[4] = "마력의 반지" ;
		RING_NAME[5] = "행운의 반지" ;
		RING_NAME[6] = "용맹의 반지" ;
		RING_NAME[9] = "힘의 반지" ;
		RING_NAME[7] = "스킬 반지" ;
		RING_NAME[8] = "한계의 반지" ;
		RING_NAME[10] = "한방 반지" ;
		RING_NAME[11] = "얼음 반지" ;
		RING_NAME[12] = "그림자 반지" ;
		RING_NAME[13] = "초인의 반지" ;
		RING_NAME[14] = "관통의 반지" ;
		RING_NAME[15] = "반격의 반지" ;
		RING_NAME[16] = "회복의 반지" ;
		RING_NAME[17] = "죽음의 반지" ;

		RING_TEXT[0] = "공격력 [00]% 증가" ;
		RING_TEXT[1] = "공격속도 [00]% 증가" ;
		RING_TEXT[2] = "HP [00]% 증가" ;
		RING_TEXT[3] = "MP [00]% 증가" ;
		RING_TEXT[4] = "MP회복량 [00]% 증가" ;
		RING_TEXT[5] = "치명확률 [00]% 증가" ;
		RING_TEXT[6] = "치명피해 [00]% 증가" ;
		RING_TEXT[9] = "넉백 [00] 증가" ;
		RING_TEXT[7] = "스킬추가피해 [00]% 증가" ;
		RING_TEXT[8] = "스킬레벨 [00] 증가" ;
		RING_TEXT[10] = "확률 [00]%로 공격력 50% 만큼 추가 SUPER 데미지를 줍니다" ;
		RING_TEXT[11] = "확률 [00]%로 얼음 화살을 발사하여 적을 얼림니다" ;
		RING_TEXT[12] = "확률 [00]%로 화살을 2발 발사 합니다" ;
		RING_TEXT[13] = "확률 [00]%로 넉백 2배 거리만큼 밀어 냅니다" ;
		RING_TEXT[14] = "확률 [00]%로 관통 공격을 합니다" ;
		RING_TEXT[15] = "확률 [00]%로 공격받은 적의 HP가 10% 줄어듭니다" ;
		RING_TEXT[16] = "확률 20% 로 크리티컬 시 HP를 [00]% 회복합니다" ;
		RING_TEXT[17] = "확률 [00]%로 몬스터가 죽을 때 10%의 체력을 회복합니다" ;





		// Eighteen entries in three groups of six. Entries i, i + 6 and i + 12 get identical
		// HEROS_WEAPON_TEXT below, so the stat an item affects depends only on i % 6. For example,
		// indices 1, 7 and 13 share one description.
		HEROS_WEAPON_NAME[0] = "고대 힘 반지" ;
		HEROS_WEAPON_NAME[1] = "고대 체력 반지" ;
		HEROS_WEAPON_NAME[2] = "고대 민첩 반지" ;
		HEROS_WEAPON_NAME[3] = "고대 충전 반지" ;
		HEROS_WEAPON_NAME[4] = "고대 반사 반지" ;
		HEROS_WEAPON_NAME[5] = "고대 치명 반지" ;

		HEROS_WEAPON_NAME[6] = "고대 힘 목걸이" ;
		HEROS_WEAPON_NAME[7] = "고대 체력 목걸이" ;
		HEROS_WEAPON_NAME[8] = "고대 민첩 목걸이" ;
		HEROS_WEAPON_NAME[9] = "고대 충전 목걸이" ;
		HEROS_WEAPON_NAME[10] = "고대 반사 목걸이" ;
		HEROS_WEAPON_NAME[11] = "고대 치명 목걸이" ;

		HEROS_WEAPON_NAME[12] = "고대 힘 벨트" ;
		HEROS_WEAPON_NAME[13] = "고대 체력 벨트" ;
		HEROS_WEAPON_NAME[14] = "고대 민첩 벨트" ;
		HEROS_WEAPON_NAME[15] = "고대 충전 벨트" ;
		HEROS_WEAPON_NAME[16] = "고대 반사 벨트" ;
		HEROS_WEAPON_NAME[17] = "고대 치명 벨트" ;

		// Each description carries a [%] token for the bonus amount, which the caller substitutes.
		// The texts repeat with period six, following the grouping of HEROS_WEAPON_NAME.
		HEROS_WEAPON_TEXT[0] = "착용한 용병 공격력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[1] = "착용한 용병 체력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[2] = "착용한 용병 공격속도 [%]% 증가" ;
		HEROS_WEAPON_TEXT[3] = "착용한 용병 소환 에너지 [%]% 감소" ;
		HEROS_WEAPON_TEXT[4] = "착용한 용병 넉백 [%] 증가" ;
		HEROS_WEAPON_TEXT[5] = "착용한 용병 치명타 [%]% 증가" ;

		HEROS_WEAPON_TEXT[6] = "착용한 용병 공격력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[7] = "착용한 용병 체력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[8] = "착용한 용병 공격속도 [%]% 증가" ;
		HEROS_WEAPON_TEXT[9] = "착용한 용병 소환 에너지 [%]% 감소" ;
		HEROS_WEAPON_TEXT[10] = "착용한 용병 넉백 [%] 증가" ;
		HEROS_WEAPON_TEXT[11] = "착용한 용병 치명타 [%]% 증가" ;

		HEROS_WEAPON_TEXT[12] = "착용한 용병 공격력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[13] = "착용한 용병 체력 [%]% 증가" ;
		HEROS_WEAPON_TEXT[14] = "착용한 용병 공격속도 [%]% 증가" ;
		HEROS_WEAPON_TEXT[15] = "착용한 용병 소환 에너지 [%]% 감소" ;
		HEROS_WEAPON_TEXT[16] = "착용한 용병 넉백 [%] 증가" ;
		HEROS_WEAPON_TEXT[17] = "착용한 용병 치명타 [%]% 증가" ;


		// These three names correspond, by count, to the three groups of six in HEROS_WEAPON_NAME.
		HEROS_WEAPON_SET_NAME[0] = "고대 반지 세트";
		HEROS_WEAPON_SET_NAME[1] = "고대 목걸이 세트";
		HEROS_WEAPON_SET_NAME[2] = "고대 벨트 세트";


		// Each line is already rich text: a leading colour tag, inner [ffdd00] highlights, and [-]
		// closers. Placeholder substitution is not needed, but the renderer must understand these
		// tags or they show as literal characters.
		HEROS_WEAPON_SET_TEXT[0] = "[53FF00FF]고대 반지 세트           [ffffff][ffdd00]3세트[-] 공격력 +3%[ffdd00]  4세트[-] 공격력 +7%[ffdd00]  5세트[-] 공격력 +10%[-]";
		HEROS_WEAPON_SET_TEXT[1] = "[0056FFFF]고대 목걸이 세트           [ffffff][ffdd00]3세트[-] 공격력 +5%[ffdd00]  4세트[-] 공격력 +10%[ffdd00]  5세트[-] 공격력 +15%[-]";
		HEROS_WEAPON_SET_TEXT[2] = "[FF00CEFF]고대 벨트 세트           [ffffff][ffdd00]3세트[-] 공격력 +10%[ffdd00]  4세트[-] 공격력 +20%[ffdd00]  5세트[-] 공격력 +30%[-]";


		// Indices 0 to 10 follow the MISSION enum order, SKILL through ARROW_MAKE.
		MISSION_TEXT[0] = "스킬 사용하기" ;
		MISSION_TEXT[1] = "스테이지 클리어 하기" ;
		MISSION_TEXT[2] = "반지 조합하기" ;
		MISSION_TEXT[3] = "반지 뽑기" ;
		MISSION_TEXT[4] = "장비 뽑기" ;
		MISSION_TEXT[5] = "활 조합하기" ;
		MISSION_TEXT[6] = "헬멧 조합하기" ;
		MISSION_TEXT[7] = "갑옷 조합하기" ;
		MISSION_TEXT[8] = "날개 조합하기" ;
		MISSION_TEXT[9] = "신발 조합하기" ;
		MISSION_TEXT[10] = "화살 조합하기" ;

	

		// Hero numbers 24 to 29 receive only a numbered name. Their HERO_SKILL_NAME and HERO_SKILL
		// rows are never written, so all nine columns stay null for those heroes.
		HERO_NAME[24] = "NO.24 히어로";
		HERO_NAME[25] = "NO.25 히어로";
		HERO_NAME[26] = "NO.26 히어로";
		HERO_NAME[27] = "NO.27 히어로";
		HERO_NAME[28] = "NO.28 히어로";
		HERO_NAME[29] = "NO.29 히어로";

		// The counter selects the hero row for each block below. It is reset to 0 before the hero
		// mission list at the end of the method.
		int inex = 0;



		// Each hero block writes the name, six skill names, three colour-up names, then six
		// descriptions and three colour-up descriptions. Several description lines use a literal
		// row number equal to inex at that point. When heroes are added or renumbered, the literal
		// and inex must be kept equal or the text lands in another hero's row.
		HERO_NAME[inex] = "동네 형";
		HERO_SKILL_NAME [inex,0] = "펀치";
		HERO_SKILL_NAME [inex,1] = "어퍼컷";
		HERO_SKILL_NAME [inex,2] = "폭주";
		HERO_SKILL_NAME [inex,3] = "협력";
		HERO_SKILL_NAME [inex,4] = "한방";
		HERO_SKILL_NAME [inex,5] = "집중";
		
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";
		
		// Columns 0 to 5 here describe the skills named in the same columns of HERO_SKILL_NAME for
		// this row.
		HERO_SKILL [0,0] = "강력한 펀치로 적을 뒤로 밀어냅니다";
		HERO_SKILL [0,1] = "넉백이 100% 증가합니다";
		HERO_SKILL [0,2] = "자신의 공격력이 20% 증가합니다";
		HERO_SKILL [0,3] = "소환 시 로빈 공격력을 5% 증가시킵니다";
		HERO_SKILL [0,4] = "10% 확률로 적을 5배더 밀어 냅니다";
		HERO_SKILL [0,5] = "자신의 공격력이 50% 증가합니다";

		// Columns 6 to 8 hold the same three colour-up descriptions in every filled hero row, so
		// changing one tier's text means editing all 24 hero blocks.
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		
		inex = 1;
		HERO_NAME[inex] = "장풍 도사";
		HERO_SKILL_NAME [inex,0] = "장풍";
		HERO_SKILL_NAME [inex,1] = "신속";
		HERO_SKILL_NAME [inex,2] = "명중";
		HERO_SKILL_NAME [inex,3] = "폭주";
		HERO_SKILL_NAME [inex,4] = "분신";
		HERO_SKILL_NAME [inex,5] = "지원";

		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [1,0] = "기를 모아 장풍을 발사합니다";
		HERO_SKILL [1,1] = "공격속도가 20% 증가합니다";
		HERO_SKILL [1,2] = "공격 거리가 50% 증가합니다";
		HERO_SKILL [1,3] = "자신의 공격력이 100% 증가합니다";
		HERO_SKILL [1,4] = "최대 소환수가 1 증가합니다";
		HERO_SKILL [1,5] = "최대 소환수가 1 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 2;
		// The name uses the literal index 2 while the skill-name lines use inex, which is 2 at
		// this point. The two forms are interchangeable only while they stay equal.
		HERO_NAME[2] = "표창 닌자";
		HERO_SKILL_NAME [inex,0] = "기습";
		HERO_SKILL_NAME [inex,1] = "신속";
		HERO_SKILL_NAME [inex,2] = "기합";
		HERO_SKILL_NAME [inex,3] = "기력";
		HERO_SKILL_NAME [inex,4] = "폭주";
		HERO_SKILL_NAME [inex,5] = "광폭";


		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		
		HERO_SKILL [2,0] = "빠른 속도로 표창을 연사하여 적을 밀어냅니다";
		HERO_SKILL [2,1] = "공격속도가 10% 증가합니다";
		HERO_SKILL [2,2] = "자신의 공격력이 10% 증가합니다";
		HERO_SKILL [2,3] = "자신의 공격력이 20% 증가합니다";
		HERO_SKILL [2,4] = "자신의 공격력이 30% 증가합니다";
		HERO_SKILL [2,5] = "자신의 공격력이 50% 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 3;
		HERO_NAME[3] = "언니 기사";
		HERO_SKILL_NAME [inex,0] = "견고";
		HERO_SKILL_NAME [inex,1] = "명중";
		HERO_SKILL_NAME [inex,2] = "협력";
		HERO_SKILL_NAME [inex,3] = "내공";
		HERO_SKILL_NAME [inex,4] = "인내";
		HERO_SKILL_NAME [inex,5] = "응원";

		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";
		
		HERO_SKILL [3,0] = "튼튼한 갑옷을 입고 검으로 적을 공격합니다";
		HERO_SKILL [3,1] = "크리티컬 데미지가 100% 증가합니다";
		HERO_SKILL [3,2] = "소환 시 로빈 공격력을 10% 증가시킵니다";
		HERO_SKILL [3,3] = "소환 시 로빈이 입는 데미지가 10% 감소합니다";
		HERO_SKILL [3,4] = "소환 시 로빈이 입는 데미지가 20% 감소합니다";
		HERO_SKILL [3,5] = "소환 시 로빈 공격력을 20% 증가시킵니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 4;
		HERO_NAME[4] = "비행기 청소년";
		HERO_SKILL_NAME [inex,0] = "폭발";
		HERO_SKILL_NAME [inex,1] = "명중";
		HERO_SKILL_NAME [inex,2] = "혼란";
		HERO_SKILL_NAME [inex,3] = "증폭";
		HERO_SKILL_NAME [inex,4] = "집중";
		HERO_SKILL_NAME [inex,5] = "분신술";
		
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [4,0] = "로켓을 발사하여 폭발 주변 모든 몬스터에게 피해를 입힙니다";
		HERO_SKILL [4,1] = "크리티컬 데미지가 100% 증가합니다";
		HERO_SKILL [4,2] = "10% 확률로 소환 시 2명이 동시 소환 됩니다";
		HERO_SKILL [4,3] = "피해 범위가 2배 증가합니다.";
		HERO_SKILL [4,4] = "크리티컬 확률이 100%가 됩니다";
		HERO_SKILL [4,5] = "최대 소환수가 1 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 5;
		HERO_NAME[5] = "제임스 큰손";
		HERO_SKILL_NAME [inex,0] = "헌신";
		HERO_SKILL_NAME [inex,1] = "회복";
		HERO_SKILL_NAME [inex,2] = "즉사";
		HERO_SKILL_NAME [inex,3] = "보호";
		HERO_SKILL_NAME [inex,4] = "회피";
		HERO_SKILL_NAME [inex,5] = "응원";
		
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [5,0] = "온몸을 다해 모든 데미지를 막아냅니다.";
		HERO_SKILL [5,1] = "공격 받을 때 일정 확률로 체력의 2%를 회복합니다";
		HERO_SKILL [5,2] = "공격 받을 때 2% 확률로 자신을 공격한 근거리 적을 즉사시킵니다";
		HERO_SKILL [5,3] = "10% 확률로 HP가 150%인 상태로 소환 됩니다";
		HERO_SKILL [5,4] = "5% 확률로 상대의 공격을 무시합니다";
		HERO_SKILL [5,5] = "소환되어 있는 모든 용병들의 공격력이 10% 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		inex = 6;
		HERO_NAME[6] = "병장 오빠";
		HERO_SKILL_NAME [inex,0] = "협공";
		HERO_SKILL_NAME [inex,1] = "주술";
		HERO_SKILL_NAME [inex,2] = "혼란";
		HERO_SKILL_NAME [inex,3] = "전술";
		HERO_SKILL_NAME [inex,4] = "지원";
		HERO_SKILL_NAME [inex,5] = "부대";

		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [6,0] = "한번에 두명이 동시에 소환되며 빠르게 총을 발사합니다";
		HERO_SKILL [6,1] = "10% 확률로 소환 시 3명이 동시 소환 됩니다";
		HERO_SKILL [6,2] = "10% 확률로 소환 시 4명이 동시 소환 됩니다";
		HERO_SKILL [6,3] = "10% 확률로 소환 시 5명이 동시 소환 됩니다";
		HERO_SKILL [6,4] = "최대 소환수가 2 증가합니다";
		HERO_SKILL [6,5] = "최대 소환수가 4 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 7;
		HERO_NAME[7] = "하트 뿅뿅";
		HERO_SKILL_NAME [inex,0] = "빙결";
		HERO_SKILL_NAME [inex,1] = "행운";
		HERO_SKILL_NAME [inex,2] = "냉동";
		HERO_SKILL_NAME [inex,3] = "집중";
		HERO_SKILL_NAME [inex,4] = "집중";
		HERO_SKILL_NAME [inex,5] = "혹한";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [7,0] = "눈보라를 내려 모든적에게 데미지를 입히고 20% 확률로 얼립니다.";
		HERO_SKILL [7,1] = "적을 얼릴 확률이 10% 증가합니다";
		HERO_SKILL [7,2] = "눈보라를 내려 적을 공격할 때 얼린 몬스터에게 데미지 2배를 줍니다.";
		HERO_SKILL [7,3] = "눈보라로 얼리는 시간이 50% 증가 합니다.";
		HERO_SKILL [7,4] = "크리티컬 확률이 100%가 됩니다";
		HERO_SKILL [7,5] = "10% 확률로 얼린 몬스터의 체력이 반으로 줄어듭니다.";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 8;
		HERO_NAME[8] = "럭비부 주장";
		HERO_SKILL_NAME [inex,0] = "압박";
		HERO_SKILL_NAME [inex,1] = "협력";
		HERO_SKILL_NAME [inex,2] = "혼란";
		HERO_SKILL_NAME [inex,3] = "지원";
		HERO_SKILL_NAME [inex,4] = "축복";
		HERO_SKILL_NAME [inex,5] = "공포";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [8,0] = "자신을 공격한 모든 근거리 적을 뒤로 밀어 냅니다";
		HERO_SKILL [8,1] = "소환 시 로빈 공격력을 10% 증가시킵니다";
		HERO_SKILL [8,2] = "10% 확률로 소환 시 2명이 동시 소환 됩니다";
		HERO_SKILL [8,3] = "HP가 30% 증가합니다";
		HERO_SKILL [8,4] = "공격한 모든 근거리 적을 10% 확률로 2배더 뒤로 밀어 냅니다";
		HERO_SKILL [8,5] = "소환되어 있는 동안 모든 아군의 데미지가 10% 감소합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 9;
		HERO_NAME[9] = "해골리스트";
		HERO_SKILL_NAME [inex,0] = "주문";
		HERO_SKILL_NAME [inex,1] = "주문";
		HERO_SKILL_NAME [inex,2] = "공포";
		HERO_SKILL_NAME [inex,3] = "즉사";
		HERO_SKILL_NAME [inex,4] = "공황";
		HERO_SKILL_NAME [inex,5] = "공포";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [9,0] = "소환 중 주문을 외워 모든 적의 공격력을 10% 감소 시킵니다.";
		HERO_SKILL [9,1] = "소환 중 주문을 외워 모든 적의 공격력을 20% 감소 시킵니다.";
		HERO_SKILL [9,2] = "소환 시 모든 적의 HP를 10% 감소 시킵니다.";
		HERO_SKILL [9,3] = "소환 시 모든 적을 10% 확률로 즉사 시킵니다";
		HERO_SKILL [9,4] = "소환 시 모든 몬스터는 잠시 기절을 합니다";
		HERO_SKILL [9,5] = "죽을 때 모든 적을 10% 확률로 즉사 시킵니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 10;
		HERO_NAME[10] = "닌자쓱쓱";
		HERO_SKILL_NAME [inex,0] = "기습";
		HERO_SKILL_NAME [inex,1] = "고수";
		HERO_SKILL_NAME [inex,2] = "즉사";
		HERO_SKILL_NAME [inex,3] = "흡수";
		HERO_SKILL_NAME [inex,4] = "광폭";
		HERO_SKILL_NAME [inex,5] = "혼란";

		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";
	
		HERO_SKILL [10,0] = "빠른속도로 달려가 적을 공격하여 멀리 밀어내고 뒤로 빠집니다";
		HERO_SKILL [10,1] = "공격 후 뒤로 후퇴 거리가 반으로 줄어듭니다";
		HERO_SKILL [10,2] = "공격한 적을 일정확률로 적을 즉사 시킵니다";
		HERO_SKILL [10,3] = "적을 즉사 시킬 경우 소환 에너지가 50 늘어납니다";
		HERO_SKILL [10,4] = "공격력이 50% 상승합니다.";
		HERO_SKILL [10,5] = "소환 시 일정 확률로 2명이 소환 됩니다.";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 11;
		HERO_NAME[11] = "앙상법사";
		HERO_SKILL_NAME [inex,0] = "장풍";
		HERO_SKILL_NAME [inex,1] = "기력";
		HERO_SKILL_NAME [inex,2] = "즉사";
		HERO_SKILL_NAME [inex,3] = "흡수";
		HERO_SKILL_NAME [inex,4] = "암흑";
		HERO_SKILL_NAME [inex,5] = "공포";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [11,0] = "강력한 기공으로 일정범위 적들을 공격합니다";
		HERO_SKILL [11,1] = "공격 범위가 2배 넓어 집니다";
		HERO_SKILL [11,2] = "공격받은 적들이 5% 확률로 즉사 합니다";
		HERO_SKILL [11,3] = "즉사시킨 적 1명당 소환 에너지가 50씩 늘어납니다";
		HERO_SKILL [11,4] = "공격받은 적들이 20% 확률로 일정 시간 기절 시킵니다";
		HERO_SKILL [11,5] = "공격받은 적들이 50% 확률로 일정 시간 기절 시킵니다";

		

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		
		inex = 12;
		HERO_NAME[12] = "니콜라스 팡팡";
		HERO_SKILL_NAME [inex,0] = "연속";
		HERO_SKILL_NAME [inex,1] = "연발";
		HERO_SKILL_NAME [inex,2] = "행운";
		HERO_SKILL_NAME [inex,3] = "반칙";
		HERO_SKILL_NAME [inex,4] = "우연";
		HERO_SKILL_NAME [inex,5] = "필연";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [12,0] = "3발씩 연속으로 발사하여 적을 공격합니다";
		HERO_SKILL [12,1] = "4발씩 연속으로 발사하여 적을 공격합니다";
		HERO_SKILL [12,2] = "공격으로 적이 죽을 경우 일정 확률로 금화를 2배 획득합니다";
		HERO_SKILL [12,3] = "소환 에너지가 100 감소합니다";
		HERO_SKILL [12,4] = "일정 확률로 6발씩 연속으로 발사 합니다";
		HERO_SKILL [12,5] = "일정 확률로 10발씩 연속으로 발사 합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 13;
		HERO_NAME[13] = "쎈언니";
		HERO_SKILL_NAME [inex,0] = "반격";
		HERO_SKILL_NAME [inex,1] = "흥분";
		HERO_SKILL_NAME [inex,2] = "충격";
		HERO_SKILL_NAME [inex,3] = "광분";
		HERO_SKILL_NAME [inex,4] = "괴력";
		HERO_SKILL_NAME [inex,5] = "광폭";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [13,0] = "자신을 공격한 모든적에게 일정확률로 반격 합니다";
		HERO_SKILL [13,1] = "공격력이 10% 증가합니다";
		HERO_SKILL [13,2] = "반격 데미지가 공격력 10% 만큼 추가됩니다";
		HERO_SKILL [13,3] = "공격력이 30% 증가합니다";
		HERO_SKILL [13,4] = "반격 데미지가 공격력 30% 만큼 추가됩니다";
		HERO_SKILL [13,5] = "공격력이 50% 증가합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 14;
		HERO_NAME[14] = "미스터 고";
		HERO_SKILL_NAME [inex,0] = "한방";
		HERO_SKILL_NAME [inex,1] = "명중";
		HERO_SKILL_NAME [inex,2] = "행운";
		HERO_SKILL_NAME [inex,3] = "광폭";
		HERO_SKILL_NAME [inex,4] = "공포";
		HERO_SKILL_NAME [inex,5] = "즉사";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [14,0] = "강력한 손바닥으로 내려처 50% 확률로 적을 기절 시킵니다";
		HERO_SKILL [14,1] = "크리티컬 데미지가 50% 증가합니다";
		HERO_SKILL [14,2] = "소환 시 일정 확률로 소환 에너지 300을 획득합니다";
		HERO_SKILL [14,3] = "공격력이 50% 증가합니다";
		HERO_SKILL [14,4] = "강력한 손바닥으로 내려처 100% 확률로 적을 기절 시킵니다";
		HERO_SKILL [14,5] = "일정 확률로 공격한 적을 즉사 시킵니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 15;
		HERO_NAME[15] = "호잇한다";
		HERO_SKILL_NAME [inex,0] = "기절";
		HERO_SKILL_NAME [inex,1] = "명사수";
		HERO_SKILL_NAME [inex,2] = "행운";
		HERO_SKILL_NAME [inex,3] = "광속";
		HERO_SKILL_NAME [inex,4] = "기력";
		HERO_SKILL_NAME [inex,5] = "집착";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [15,0] = "멀리서 일정범위 적들을 공격하며 일정확률로 적을 기절 시킵니다";
		HERO_SKILL [15,1] = "공격거리가 800으로 증가합니다";
		HERO_SKILL [15,2] = "적을 멈출 확률이 2배 증가합니다";
		HERO_SKILL [15,3] = "공격속도가 2배 증가합니다";
		HERO_SKILL [15,4] = "공격범위가 2배 증가합니다";
		HERO_SKILL [15,5] = "적을 멈추는 시간이 2배 증가합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 16;
		HERO_NAME[16] = "두두";
		HERO_SKILL_NAME [inex,0] = "무시";
		HERO_SKILL_NAME [inex,1] = "원격";
		HERO_SKILL_NAME [inex,2] = "흥분";
		HERO_SKILL_NAME [inex,3] = "차별";
		HERO_SKILL_NAME [inex,4] = "명중";
		HERO_SKILL_NAME [inex,5] = "광속";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [16,0] = "원거리로 공격하는 적들을 먼저 조준하여 총을 발사합니다";
		HERO_SKILL [16,1] = "공격거리가 800으로 증가합니다";
		HERO_SKILL [16,2] = "공격속도가 50% 증가합니다";
		HERO_SKILL [16,3] = "마법으로 공격하는 적들을 먼저 조준하여 총을 발사합니다";
		HERO_SKILL [16,4] = "공격거리가 1000으로 증가합니다";
		HERO_SKILL [16,5] = "공격속도가 100% 증가합니다";
	
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		
		inex = 17;
		HERO_NAME[17] = "천상여자";
		HERO_SKILL_NAME [inex,0] = "회피";
		HERO_SKILL_NAME [inex,1] = "응원";
		HERO_SKILL_NAME [inex,2] = "지원";
		HERO_SKILL_NAME [inex,3] = "방어";
		HERO_SKILL_NAME [inex,4] = "협공";
		HERO_SKILL_NAME [inex,5] = "무시";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [17,0] = "전투 참여동안 아군 디펜스 용병들이 50% 확률로 넉백을 무시합니다";
		HERO_SKILL [17,1] = "전투 참여동안 모든 아군 근거리 용병의 공격력이 30% 증가합니다";
		HERO_SKILL [17,2] = "전투 참여동안 모든 아군 원거리 용병의 공격력이 30% 증가합니다";
		HERO_SKILL [17,3] = "전투 참여동안 모든 아군 용병들이 받는 데미지가 10% 감소합니다";
		HERO_SKILL [17,4] = "전투 참여동안 모든 아군 용병의 공격력이 30% 증가합니다";
		HERO_SKILL [17,5] = "전투 참여동안 모든 아군 용병들이 10% 확률로 데미지를 무시합니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 18;
		HERO_NAME[18] = "미래소녀";
		HERO_SKILL_NAME [inex,0] = "연발";
		HERO_SKILL_NAME [inex,1] = "침착";
		HERO_SKILL_NAME [inex,2] = "침착";
		HERO_SKILL_NAME [inex,3] = "광속";
		HERO_SKILL_NAME [inex,4] = "명중";
		HERO_SKILL_NAME [inex,5] = "단체";
		
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [18,0] = "멀리서 매우빠르게 쉬지않고 미사일을 발사합니다";
		HERO_SKILL [18,1] = "죽을때 모든 아군 근거리 용병의 공격력을 5%씩 누적 상승시킵니다";
		HERO_SKILL [18,2] = "죽을때 모든 아군 원거리 용병의 공격력을 5%씩 누적 상승시킵니다";
		HERO_SKILL [18,3] = "공격속도가 50% 증가합니다";
		HERO_SKILL [18,4] = "공격거리가 1200으로 증가합니다";
		HERO_SKILL [18,5] = "3명 모두 소환 시 공격력이 2배가 됩니다";

		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 19;
		HERO_NAME[19] = "돌심";
		HERO_SKILL_NAME [inex,0] = "주술";
		HERO_SKILL_NAME [inex,1] = "공포";
		HERO_SKILL_NAME [inex,2] = "암흑";
		HERO_SKILL_NAME [inex,3] = "혼란";
		HERO_SKILL_NAME [inex,4] = "지연";
		HERO_SKILL_NAME [inex,5] = "광속";
		
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [19,0] = "주문을 외워 모든 적에게 데미지를 입힙니다";
		HERO_SKILL [19,1] = "10% 확률로 데미지를 입힌 원거리 적을 기절 시킵니다";
		HERO_SKILL [19,2] = "20% 확률로 데미지를 입힌 원거리 적을 기절 시킵니다";
		HERO_SKILL [19,3] = "30% 확률로 데미지를 입힌 원거리 적을 기절 시킵니다";
		HERO_SKILL [19,4] = "적을 멈추는 시간이 2배 증가합니다";
		HERO_SKILL [19,5] = "공격속도가 50% 증가합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 20;
		HERO_NAME[inex] = "슈퍼아저씨";
		HERO_SKILL_NAME [inex,0] = "회피";
		HERO_SKILL_NAME [inex,1] = "무시";
		HERO_SKILL_NAME [inex,2] = "절묘";
		HERO_SKILL_NAME [inex,3] = "즉사";
		HERO_SKILL_NAME [inex,4] = "협공";
		HERO_SKILL_NAME [inex,5] = "방어";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [inex,0] = "상대 원거리 적의 공격을 10% 확률로 무시합니다";
		HERO_SKILL [inex,1] = "상대 원거리 적의 공격을 20% 확률로 무시합니다";
		HERO_SKILL [inex,2] = "상대 원거리 적의 공격을 30% 확률로 무시합니다";
		HERO_SKILL [inex,3] = "10% 확률로 디펜더를 즉사 시킵니다.";
		HERO_SKILL [inex,4] = "소환 시 아군 근거리 용병의 공격력이 100% 증가합니다";
		HERO_SKILL [inex,5] = "소환 시 아군 근거리 용병들이 받는 데미지가 50% 감소합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 21;
		HERO_NAME[inex] = "마시멜눈";
		HERO_SKILL_NAME [inex,0] = "침투";
		HERO_SKILL_NAME [inex,1] = "광속";
		HERO_SKILL_NAME [inex,2] = "면역";
		HERO_SKILL_NAME [inex,3] = "즉사";
		HERO_SKILL_NAME [inex,4] = "즉사";
		HERO_SKILL_NAME [inex,5] = "암습";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [inex,0] = "빠른 이동하여 전투에 참여합니다";
		HERO_SKILL [inex,1] = "이동 속도가 50% 빨라집니다";
		HERO_SKILL [inex,2] = "모든 넉백 공격을 무시하여 뒤로 물러나지 않습니다";
		HERO_SKILL [inex,3] = "죽을 때 모든 적을 5% 확률로 즉사 시킵니다";
		HERO_SKILL [inex,4] = "죽을 때 모든 적을 10% 확률로 즉사 시킵니다";
		HERO_SKILL [inex,5] = "나를 공격한 원거리적이 일정 확률로 기절합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 22;
		HERO_NAME[inex] = "비트맨";
		HERO_SKILL_NAME [inex,0] = "비트";
		HERO_SKILL_NAME [inex,1] = "약점";
		HERO_SKILL_NAME [inex,2] = "협공";
		HERO_SKILL_NAME [inex,3] = "약점";
		HERO_SKILL_NAME [inex,4] = "협공";
		HERO_SKILL_NAME [inex,5] = "약점";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [inex,0] = "소환 시 아군의 이동 속도가 50% 빨라집니다.";
		HERO_SKILL [inex,1] = "소환 시 적 디펜더의 체력이 10% 줄어듭니다.";
		HERO_SKILL [inex,2] = "소환 시 아군 근거리 용병의 공격력이 50% 증가합니다";
		HERO_SKILL [inex,3] = "소환 시 적 디펜더의 체력이 30% 줄어듭니다.";
		HERO_SKILL [inex,4] = "소환 시 아군 근거리 용병의 공격력이 100% 증가합니다";
		HERO_SKILL [inex,5] = "소환 시 적 디펜더의 체력이 50% 줄어듭니다.";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
		
		inex = 23;
		HERO_NAME[inex] = "무서운인형";
		HERO_SKILL_NAME [inex,0] = "자폭";
		HERO_SKILL_NAME [inex,1] = "공포";
		HERO_SKILL_NAME [inex,2] = "혼란";
		HERO_SKILL_NAME [inex,3] = "분노";
		HERO_SKILL_NAME [inex,4] = "광속";
		HERO_SKILL_NAME [inex,5] = "혼미";
		HERO_SKILL_NAME [inex,6] = "컬러업 1";
		HERO_SKILL_NAME [inex,7] = "컬러업 2";
		HERO_SKILL_NAME [inex,8] = "컬러업 3";

		HERO_SKILL [inex,0] = "빠르게 달려가 자폭하여 적들에게 피해를 줍니다";
		HERO_SKILL [inex,1] = "피해받은 적들은 일정 확률로 기절합니다.";
		HERO_SKILL [inex,2] = "일정 확률로 2명이 소환됩니다.";
		HERO_SKILL [inex,3] = "자폭 데미지가 50% 상승합니다";
		HERO_SKILL [inex,4] = "이동 속도가 2배 빨라 집니다.";
		HERO_SKILL [inex,5] = "피해 범위가 2배 증가합니다";
		
		HERO_SKILL [inex,6] = "공격력 . 방어력 100% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,7] = "공격력 . 방어력 200% 상승 ( 최고 레벨 6성 기준 )";
		HERO_SKILL [inex,8] = "공격력 . 방어력 300% 상승 ( 최고 레벨 6성 기준 )";
	
		// Five pet names at indices 0 to 4. Entries 5 to 49 stay null.
		PET_NAME[0] = "깡치" ;
		PET_NAME[1] = "삐딱이" ;
		PET_NAME[2] = "멍구" ;
		PET_NAME[3] = "빤짝이" ;
		PET_NAME[4] = "펀치" ;
		
		// Twenty-four artifacts at indices 0 to 23, in six groups of four that match the grouping
		// of ARTIFACT_TEXT below.
		ARTIFACT_NAME[0] = "오크의 단검";
		ARTIFACT_NAME[1] = "광전사의 도끼";
		ARTIFACT_NAME[2] = "붉은용의 발톱";
		ARTIFACT_NAME[3] = "타이탄의 헤머";

		ARTIFACT_NAME[4] = "독화살";
		ARTIFACT_NAME[5] = "현자의 활";
		ARTIFACT_NAME[6] = "엘프 장갑";
		ARTIFACT_NAME[7] = "피닉스의 깃털";

		ARTIFACT_NAME[8] = "전사의 창";
		ARTIFACT_NAME[9] = "국왕의 검";
		ARTIFACT_NAME[10] = "죽음의 도끼";
		ARTIFACT_NAME[11] = "축복의 검";

		ARTIFACT_NAME[12] = "오크의 방패";
		ARTIFACT_NAME[13] = "광전사의 방패";
		ARTIFACT_NAME[14] = "붉은용의 날개";
		ARTIFACT_NAME[15] = "타이탄의 방패";
		
		ARTIFACT_NAME[16] = "인내의 열매";
		ARTIFACT_NAME[17] = "현자의 방패";
		ARTIFACT_NAME[18] = "엘프 방패";
		ARTIFACT_NAME[19] = "피닉스의 날개";

		ARTIFACT_NAME[20] = "전사의 방패";
		ARTIFACT_NAME[21] = "국왕의 방패";
		ARTIFACT_NAME[22] = "여왕의 망토";
		ARTIFACT_NAME[23] = "축복의 방패";

		// Within each group of four, the leading star threshold rises 3, 4, 5, 6 as the index goes
		// up by one. Index 6, for example, is the third entry of the second group. Each text has a
		// [%] token for the bonus amount.
		ARTIFACT_TEXT[0] = "3성 이상 모든 근거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[1] = "4성 이상 모든 근거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[2] = "5성 이상 모든 근거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[3] = "6성 이상 모든 근거리 용병 공격력 [%]%상승";

		ARTIFACT_TEXT[4] = "3성 이상 모든 원거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[5] = "4성 이상 모든 원거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[6] = "5성 이상 모든 원거리 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[7] = "6성 이상 모든 원거리 용병 공격력 [%]%상승";

		ARTIFACT_TEXT[8] = "3성 이상 모든 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[9] = "4성 이상 모든 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[10] = "5성 이상 모든 용병 공격력 [%]%상승";
		ARTIFACT_TEXT[11] = "6성 이상 모든 용병 공격력 [%]%상승";

		ARTIFACT_TEXT[12] = "3성 이상 모든 근거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[13] = "4성 이상 모든 근거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[14] = "5성 이상 모든 근거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[15] = "6성 이상 모든 근거리 용병 HP [%]%상승";
		
		ARTIFACT_TEXT[16] = "3성 이상 모든 원거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[17] = "4성 이상 모든 원거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[18] = "5성 이상 모든 원거리 용병 HP [%]%상승";
		ARTIFACT_TEXT[19] = "6성 이상 모든 원거리 용병 HP [%]%상승";

		ARTIFACT_TEXT[20] = "3성 이상 모든 용병 HP [%]%상승";
		ARTIFACT_TEXT[21] = "4성 이상 모든 용병 HP [%]%상승";
		ARTIFACT_TEXT[22] = "5성 이상 모든 용병 HP [%]%상승";
		ARTIFACT_TEXT[23] = "6성 이상 모든 용병 HP [%]%상승";

		// Both titles keep a [%] token for the star count or colour-up step. The caller replaces
		// it before display.
		HERO_MISSION_TEXT_TITLE  = "[%]성 완료 시";
		HERO_MISSION_TEXT_COLOR_TITLE  = "[%] 컬러업 완료 시";

		//////컬러업 미션 텍스트
		
		inex = 0 ;

		// Each entry writes a title and description at the current counter and then increments it.
		// The six pairs fill indices 0 to 5 and leave the counter at 6, and indices 6 to 29 stay
		// null.
		HERO_MISSION_TITLE[inex] = "1.우리는 한방에 보낸다";
		HERO_MISSION_TEXT[inex] = "모든 근거리 용병 공격력이 [%]% 증가합니다" ;
		inex++ ;
		
		HERO_MISSION_TITLE[inex] = "2.내가 다 막아줄께";
		HERO_MISSION_TEXT[inex] = "모든 근거리 용병 HP가 [%]% 증가합니다" ;
		inex++ ;

		HERO_MISSION_TITLE[inex] = "3.멀리서 한방씩";
		HERO_MISSION_TEXT[inex] = "모든 원거리 용병 공격력이 [%]% 증가합니다" ;
		inex++ ;
		
		HERO_MISSION_TITLE[inex] = "4.총알이 너무 많아";
		HERO_MISSION_TEXT[inex] = "모든 원거리 용병 HP가 [%]% 증가합니다" ;
		inex++ ;


		HERO_MISSION_TITLE[inex] = "5.걸크러쉬?!";
		HERO_MISSION_TEXT[inex] = "모든 용병 공격력이 [%]% 증가합니다" ;
		inex++ ;
		
		HERO_MISSION_TITLE[inex] = "6.개성시대";
		HERO_MISSION_TEXT[inex] = "모든 용병 방어력이 [%]% 증가합니다" ;
		inex++ ;

	}


	/// <summary>
	/// Maps a TAG to its Korean text with a switch. Every named TAG member has a case, so the
	/// default branch returns string.Empty only for an integer cast to TAG that matches no member.
	/// Several results keep [%], [%C] or [%P] tokens or colour tags, which the caller must replace
	/// or render.
	/// </summary>
	public static string GetString_KR(TAG nTag){
		switch( nTag ){
		case TAG.ALERT_NETWORK_ING :
			return "접속 중";
		

		case TAG.ALERT_NETWORK_ERROR :
			return "네트워크가 불안합니다\n다시 접속해 주세요";
			
			
		case TAG.ALERT_FAULT_GIFT :
			return "이미 받은 선물입니다.";
		case TAG.ALERT_EMPTY :
			return "비어있음";
		case TAG.ALERT_FAULT_COUPON :
			return "유효하지 않은 쿠폰입니다";
			
			
			
		case TAG.ALERT_LOAD_NODATA :
			return "등록된 데이터가 없습니다";
		case TAG.ALERT_FINISH_SAVE :
			return "안전하게 데이터가 보관되었습니다.\n[ffdd00]게임이 종료 후 이동하실 기기에서 데이터 적용을 누르세요.";
		case TAG.ALERT_FINISH_LOAD :
			return "정상적으로 데이터가 적용되어 게임을 다시 시작합니다.";
		case TAG.ALERT_DATA_SAVE :
			return "데이터 이동을 위해 게임 데이터를\n서버에 안전하게 저장합니다\n[ffdd00](이동 후 현재 데이터는 초기화 합니다.)";
		case TAG.ALERT_DATA_LOAD :
			return "등록된 데이터를 불러옵니다.";
		case TAG.ALERT_SAVE_ALREADY :
			return "이미 등록된 데이터가 있습니다.";
		case TAG.ALERT_SAVE_RECOVERY :
			return "복구가 가능한 데이터가 있습니다.\n[ffdd00]복구 필요시 아래 메일로 문의 부탁드립니다\n(game@studio.example) ";
			
			
			
		case TAG.ALERT_RANKING_ID_SUCCESS :
			return "랭킹 아이디가 생성되었습니다.";
		case TAG.ALERT_RANKING_ID_EXIST :
			return "이미 존재하는 아이디 입니다.";
		case TAG.ALERT_RANKING_ID_NEED :
			return "랭킹 아이디가 필요합니다.";
		case TAG.ALERT_RANKING_ID_MAKE_TITLE :
			return "랭킹 아이디 생성";
		case TAG.ALERT_RANKING_ID_SHORT :
			return "3글자 이상 입력하세요";
		case TAG.ALERT_LESS_CASH :
			return "보석이 부족합니다.";
		case TAG.ALERT_LESS_GOLD :
			return "금화가 부족합니다.";

		case TAG.ALERT_LESS_DIAMOND :
			return "다이아가 부족합니다.";
		case TAG.ALERT_YET_COLOR456 :
			return "4번째 컬러업이 현재 최종 확인 후 업데이트 대기 중입니다. 조금만 기다려 주세요\n( help@studio.example )";
		case TAG.ALERT_NEED_COLORBALL :
			return "컬러볼이 부족합니다\n\n[ffdd00]( 미션던전에서 획득한 다이아로\n컬러볼을 구매할 수 있습니다 )";
		case TAG.ALERT_NEED_6STARMAX :
			return "6성부터 컬러업이 가능합니다";
			

		case TAG.ALERT_DONOT_AUTO :
			return "최고 스테이지에서는 연속 전투를 할 수 없습니다.";
		case TAG.ALERT_CHANGE_GOLD :
			return "범위내 금화를 랜덤으로 획득 됩니다.";

		case TAG.ALERT_DUPLICATE_RING :
			return "같은 기능의 반지를 2개 이상\n착용 할 수 없습니다.";
			

		case TAG.ALERT_NEED_5RING :
			return "조합을 위해서는 최소 3개\n이상의 반지가 필요합니다.";
		case TAG.ALERT_YET_DUNGEON :
			return "100여명의 다양한 특징을 가진\n영웅들과 함께 전투를 진행합니다.\n[ff0000]( 영웅 모드 15 이상 입장 가능 )[-]";
		case TAG.ALERT_YET_RANKING :
			return "[ffdd00][랭킹][-]\n\n점검 중입니다";
		case TAG.ALERT_MAX_WEAPON :
			return "다음 장비가 아직 준비되지 않았습니다\n빠른시일안에 업데이트 하겠습니다.\n[문의][ffdd00]help@studio.example";
		case TAG.ALERT_DON_USE_ID :
			return "사용 할 수 없는 단어가 들어가 있습니다";
		case TAG.ALERT_LESS_TICKET :
			return "입장권이 부족합니다.";
		case TAG.ALERT_YET_HERO :
			return "아직 오픈할 수 없는 영웅입니다.";
		case TAG.ALERT_NEED_ARROW_LEVEL :
			return "영웅의 화살 레벨이 [%] 이상이어야 합니다";

		case TAG.ALERT_NO_HERO :
			return "1명 이상의 영웅이 필요합니다.";
		case TAG.ALERT_NO_READY_HERO :
			return "1명 이상의 영웅이 함께해야 합니다.";
		case TAG.ALERT_MAX_LEVEL_HERO :
			return "최고 레벨입니다.";
			
		case TAG.ALERT_MAX_PLUS_HERO :
			return "최고 강화 레벨입니다.";

		case TAG.ALERT_WEAPON_OVER :
			return "100개 이상 보유한 장비가 있습니다.\n[ffdd00]( 각 장비는 100개 이상 보유할 수 없습니다 )";
		

		case TAG.ALERT_WEAPON_OVER_SHOW :
			return "[ff0000]최대 갯수로 보관한 장비가 있습니다.\n[-]해당 장비는 더 이상 획득 할 수 없습니다.\n( 최대 100개 보관 )";

		case TAG.ALERT_AUTO_BLOCK :
			return "최고 기록 스테이지에서는\n연속 전투를 할 수 없습니다.";

		case TAG.ALERT_LOAD_LOW :
			return "하위 버전에서는 데이터 이동을 할 수 없습니다. 최신 버전 업데이트가 필요합니다.";

		case TAG.ALERT_NOT_YET :
			return "준비 중입니다.";

		case TAG.ALERT_LESS_SOUL :
			return "전사의 돌이 부족합니다";

		case TAG.ALERT_MAX_STAR_HERO :
			return "최고 등급입니다.";

		case TAG.ALERT_EXIST_READY_UPGRADE_HERO :
			return "승급 가능한 캐릭터가 있을 경우\n랜덤강화를 사용할 수 없습니다";

		case TAG.ALERT_IAP_FINISH :
			return "구매 완료";
			
		case TAG.ALERT_FAULT_INAPP :
			return "불편을 드려 죄송합니다.\n help@studio.example \n으로 문의 바랍니다.";

		case TAG.ALERT_TUTORIAL_NEW_HERO :
			return "새로운 영웅과 함께해 보세요 ^^";

		case TAG.ALERT_TUTORIAL_WEAPON :
			return "주인공의 장비를 업그레이드해 보세요 ^^";

		case TAG.ALERT_TUTORIAL_AUTO :
			return "자동 전투로 장비와 금화를 모아보세요 ^^";

		case TAG.ALERT_TUTORIAL_LEVELUP :
			return "레벨업 포인트로 능력치를 강화해 보세요 ^^";

			

		case TAG.ALERT_MAX_PLUS_END :
			return "최고 강화 레벨입니다.\n승급 후 강화가 가능합니다\n[ffdd00](최고 강화 , 최고 레벨에서 승급 가능)";

		case TAG.ALERT_NEED_EQUAL_SORT :
			return "같은 속성의 아이템만 착용이 가능합니다.";

		case TAG.ALERT_PVP_LOCK_50STAGE :
			return "50 스테이지 이상\n입장이 가능합니다.";

		case TAG.ALERT_NEED_500AUTO :
			return "50회 자동 전투 10회 완료마다\n입장이 가능합니다";

		case TAG.ALERT_NEED_UPGRADE_PVP :
			return "PVP 시스템이 업데이트 되었습니다\n[%] 버전으로 업데이트가 필요합니다.";

		case TAG.ALERT_PVP_STOP :
			return "현재 서버 점검 중입니다\n조금만 기다려 주세요 ^^ [%]";


		case TAG.ALERT_LESS_ARTIFACT :
			return "유물 포인트가 부족합니다.";

		case TAG.ALERT_DUPLICATE_ARTIFACT :
			return "같은 기능의 유물을\n2개 이상 착용할 수 없습니다.";

		case TAG.ALERT_MAX_ARTIFACT :
			return "유물 가방이 가득 찼습니다.";
			
		case TAG.ALERT_ARTIFACT_REFRESH :
			return "마법 이상의 유물입니다\n갱신할까요?";


		case TAG.ALERT_INFINITE_LOCK_100STAGE :
			return "100 스테이지 이상\n입장이 가능합니다.";

		case TAG.ALERT_INFINITE_RESET :
			return "모든 용병이 전투에 참여 후\n리스트 변경이 가능합니다.";

		case TAG.ALERT_INFINITE_NOTREADY :
			return "전투에 참여하지 않은\n용병이 있습니다.";

		case TAG.ALERT_NO_EVENT_HERO :
			return "1성 영웅 3개 이상 보유시만 이벤트 참여가 가능합니다.";

		case TAG.ALERT_HERO_EVENT_FINISH :
			return "해당 이벤트 모두 참여하였습니다.";

		case TAG.ALERT_MISSION_LOCK_200STAGE :
			return "200 스테이지 이상\n입장이 가능합니다.";

		case TAG.ALERT_NEED_MAX_HERO :
			return "최고 강화, 레벨의 6성 캐릭터 이상\n컬러업을 할 수 있습니다.";
			
			
			
		case TAG.ALERT_SOON :
			return "이제 곧 업데이트 된답니다 ^^";
			
		case TAG.TEXT_OK :
			return "확인";	
		case TAG.TEXT_INPUT :
			return "이곳에 쿠폰을 입력하세요";		
		case TAG.TEXT_YES :
			return "예";	
		case TAG.TEXT_NO :
			return "아니오";	
			
		case TAG.TEXT_GET_WEAPON_LEVEL :
			return "+[%] 장비 10개를 획득합니다";	
		case TAG.TEXT_FIRST_REWARD :
			return "첫 클리어 보상";	
		case TAG.TEXT_AUTO_ING :
			return "연속 전투 중";
		case TAG.TEXT_ALERT_RETRY :
			return "이어할까요?";
		case TAG.TEXT_RETRY :
			return "이어하기";
			

		case TAG.TEXT_HERO_OPEN_STAGE :
			return "최고 스테이지 [%] 이상 구매 가능";

		case TAG.TEXT_STAGE_SOULINFO :
			// This string has two separate tokens, [%C] and [%P], so the caller has to replace
			// each one, not a single [%].
			return "몬스터 1마리에서  [FFE300FF][%C]개[-] 획득 확률 [FFE300FF][%P]%[-]";

		case TAG.TEXT_LEVELUP_RATE :
			return "성공확률     [%]%";

		case TAG.TEXT_PET_TEXT :
			return "획득 장비 레벨 +1";


		case TAG.TEXT_PET_LOCK :
			return "+[%] 장비 이상[-]\n구매 가능";

		case TAG.TEXT_LOCK_STATG :
			return "[%]\n스테이지";

		case TAG.TEXT_OPEN_READY :
			return "오픈\n대기중";



		case TAG.TEXT_MISSION_READY :
			return "[ffdd00]참여가능[-]";
			

		case TAG.TEXT_MISSION_YET :
			return "[ff0000]미보유[-]";
			

		case TAG.TEXT_STAGE_TIP_MISSIONDUNGEON :
			return "미션던전에서 던전 내 저주로 인해\n[ffdd00]주인공 로빈의[ff0000]넉백과 공격력이 90 % 감소합니다";

		case TAG.TEXT_STAGE_TIP_PVP :
			return "PVP에서는 대회 규칙으로 인해\n[ffdd00]주인공 로빈의[ff0000]넉백과 공격력이 90 % 감소합니다";
			


		case TAG.TIP_1:
			return "TIP. 로빈의 화살로 적들의 머리를 맞춰 헤드샷을 해보세요.";
		case TAG.TIP_2:
			return "TIP. 로빈의 화살 방향을 조절하여 헤드샷을 할 수 있습니다.";
		case TAG.TIP_3:
			return "TIP. 헤드샷 시 2배의 데미지로 넉백이 적용 됩니다.";
		case TAG.TIP_4:
			return "TIP. 에너지를 모아 최대한 한번에 많은 영웅을 소환을 해야 유리합니다.";
		case TAG.TIP_5:
			return "TIP. 스테이지 연속 모드를 통해 금화와 보석을 쉽게 얻을 수 있습니다.";
		case TAG.TIP_6:
			return "TIP. 10 스테이지 간격으로 획득 금화가 올라갑니다.";
		case TAG.TIP_7:
			return "TIP. 후반으로 갈 수록 미션을 통한 버프가 매우 중요해 집니다.";
		// Reached only by TAG values that have no member. Returning string.Empty instead of null
		// lets callers assign the result to a label without a null check.
		default:
			
			return string.Empty ;
		}
	}


	/// <summary>
	/// Covers only five tags: ALERT_NETWORK_ING, ALERT_NETWORK_ERROR, ALERT_EMPTY,
	/// ALERT_FAULT_COUPON and TEXT_OK, plus TEXT_INPUT. Every other TAG, including all TIP values,
	/// falls to the default and returns string.Empty.
	/// </summary>
	public static string GetString_EN(TAG nTag){
		switch( nTag ){
		case TAG.ALERT_NETWORK_ING :
			return "WAIT";
			
			
			
		case TAG.ALERT_NETWORK_ERROR :
			return "Network fail .. \nPlease try again";
		case TAG.ALERT_EMPTY :
			return "Empty";
		case TAG.ALERT_FAULT_COUPON :
			return "Invalid coupoon";
			

		case TAG.TEXT_OK :
			return "OK";	
		case TAG.TEXT_INPUT :
			return "Input Coupon";		
			
	
		default:
			return string.Empty ;
		}
		
	}



	/// <summary>
	/// Stores one equipment set under index nInex. The set label goes into WEAPON_SET and the six
	/// item names go into the slot rows of WEAPON_NAME. An nInex outside 0 to 99 throws
	/// IndexOutOfRangeException, and calling again with the same index replaces the earlier names.
	/// </summary>
	public static void SetWeaponName(int nInex , string nSet , string nArrow,string nBow,string nShoes,string nHelmet,string nArmor,string nWing){

		WEAPON_SET[nInex] = nSet ;
		// Row numbers follow the parameter order: 0 arrow, 1 bow, 2 shoes, 3 helmet, 4 armor, 5
		// wing. Readers of WEAPON_NAME use these same row numbers to pick a slot.
		WEAPON_NAME[0,nInex] = nArrow ;
		WEAPON_NAME[0,nInex] = nArrow ;
		WEAPON_NAME[1,nInex] = nBow ;
		WEAPON_NAME[2,nInex] = nShoes ;
		WEAPON_NAME[3,nInex] = nHelmet ;
		WEAPON_NAME[4,nInex] = nArmor ;
		WEAPON_NAME[5,nInex] = nWing ;

	
	}



	/// <summary>
	/// Single entry point for alert and button text. The string comes from GetString_KR, so a TAG
	/// with no case there gives string.Empty. RootInit.LANGUAGE is compared with "Korean" using
	/// string equality, which is case-sensitive.
	/// </summary>
	public static string GetString(TAG nTag ){


		if( RootInit.LANGUAGE == "Korean" ){

			return GetString_KR(nTag) ;
		}else{
			return GetString_KR(nTag) ;
		}
	}



	/// <summary>
	/// One builder and three strings shared by every call to GetIngTimeFormat. Each call clears and
	/// overwrites them, so a value read from gH, gM or gS reflects only the most recent call.
	/// Concurrent calls would interleave their contents.
	/// </summary>
	public static System.Text.StringBuilder gTempTimeStr = new System.Text.StringBuilder() ;
	/// <summary>
	/// After a call in the under-one-day branch these hold zero-padded two-character parts. After a
	/// call in the day branch they hold the unpadded values, because padding happens only in the
	/// other branch.
	/// </summary>
	public static string gH = string.Empty ;
	public static string gM = string.Empty ;
	public static string gS = string.Empty ;

	/// <summary>
	/// Formats a duration in seconds. Under one day the result is HH:MM:SS, shortened to MM:SS when
	/// the hour part is 00. At one day or more it becomes "Day-" followed by the whole-day count
	/// plus one. Zero or negative input returns null, so callers must handle null, not an empty
	/// string.
	/// </summary>
	public static string GetIngTimeFormat( long nTime ){

		long locationTime = nTime ;

		// The test is strictly greater than zero, so nTime = 0 takes the null branch just as
		// negative values do.
		if( nTime > 0 ){
			gS = ( locationTime % 60 ).ToString() ;
			gM = ( locationTime / 60 % 60 ).ToString() ;
			gH = ( locationTime / 3600 % 24 ).ToString() ;

			// Integer division drops any partial day. For example, 90061 seconds gives 90061 /
			// 3600 = 25, then 25 / 24 = 1 full day.
			long _Day = ( locationTime / 3600 / 24 )  ;

			// Once a full day has passed, hours, minutes and seconds are ignored entirely and only
			// the day text is built.
			if( _Day > 0 ){

				gTempTimeStr.Remove( 0 , gTempTimeStr.Length );
				
				gTempTimeStr.Append("Day-");
				
				// The shown number is the full-day count plus one. Tracing 90061 seconds: _Day =
				// 1, and the result is "Day-2".
				gTempTimeStr.Append( ( _Day + 1 ).ToString() );

				return gTempTimeStr.ToString();

			}else{

				// Because _Day is zero here, gH came from a value under 24 and has at most two
				// digits. A single digit like "1" becomes "01". The builder is reused as scratch
				// space and cleared before each pad.
				if( gH.Length < 2 ){

					gTempTimeStr.Remove( 0 , gTempTimeStr.Length ) ;
					
					gTempTimeStr.Append("0");
					
					gTempTimeStr.Append(gH);

					gH = gTempTimeStr.ToString() ;
				}
				if( gM.Length < 2 ){

					gTempTimeStr.Remove( 0 , gTempTimeStr.Length ) ;
					
					gTempTimeStr.Append("0");
					
					gTempTimeStr.Append(gM);

					gM = gTempTimeStr.ToString() ;
				}
				
				if( gS.Length < 2 ){

					gTempTimeStr.Remove( 0 , gTempTimeStr.Length ) ;
					
					gTempTimeStr.Append("0");
					
					gTempTimeStr.Append(gS);

					gS = gTempTimeStr.ToString() ;
				}
				
				// Cleared again because the padding steps above may have left a padded part in the
				// builder.
				gTempTimeStr.Remove( 0 , gTempTimeStr.Length ) ;
				
				// Comparing the padded string with "00" is what drops the hour. Tracing 125
				// seconds: seconds 5, minutes 2 and hours 0 pad to "05", "02" and "00", so the
				// result is "02:05". Tracing 3725 seconds gives hours 1, minutes 2, seconds 5, so
				// the result is "01:02:05".
				if( gH.Equals("00") ){

					gTempTimeStr.Append(gM);
					gTempTimeStr.Append(":");
					gTempTimeStr.Append(gS);

				}else{

					gTempTimeStr.Append(gH);
					gTempTimeStr.Append(":");
					gTempTimeStr.Append(gM);
					gTempTimeStr.Append(":");
					gTempTimeStr.Append(gS);
				}

		
				return gTempTimeStr.ToString() ;

			}
		}else{
			// Non-positive durations give null, not string.Empty. Assigning the result directly to
			// UI text therefore leaves it null unless the caller substitutes a value.
			return null;
		}
	}



}
