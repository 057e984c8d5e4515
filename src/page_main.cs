/*
 * Drives a main hub screen: it finds its child popups, sub-pages and labels by transform path in
 * Init, wires them back to itself, and then keeps the header counters, level gauge and badges in
 * sync with the static DEF values on every FixedUpdate. Six equipment slots share one index order
 * (arrow, bow, shoes, helmet, armor, wing) across NEW_WEAPON, the badge arrays, the motion array
 * and the click handlers. Equipment changes reach the screen through RefreshWeapon, which redraws
 * the icons and badges and re-dresses the Spine hero through ResetCostume. The weapon-upgrade and
 * pet pages close each other when opened, while the ring-upgrade page tracks its selected slot in
 * m_RingFocus. Init must run before any other member, since every cached reference is assigned
 * there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using LitJson;
using CoE.swiftJSON;
using DG.Tweening;
using Spine.Unity;

public class page_main : MonoBehaviour
{
	/// <summary>
	/// Ring slot currently selected in the ring-upgrade page; RefreshFocusRing writes it, and it is
	/// -1 after Init and whenever the ring page is closed.
	/// </summary>
	private int m_RingFocus;

	public pop_ranking_id m_POPID;

	private RootInit m_Root;
	/// <summary>
	/// Static, so the flags are shared by every instance; its length of 6 also sets the loop bounds
	/// that RefreshNew and RefreshFull use for the per-slot UI arrays.
	/// </summary>
	public static bool[] NEW_WEAPON = new bool[6];
	private pop_get_ring m_POPGetRing;
	private pop_get_weapon m_POPGetWeapon;
	private pop_hero_info m_POPHeroInfo;

	private page_bag m_PageBag;

	private page_upgrade_weapon m_PageUpgradeWeapon;
	private UISprite m_PageUpgradeWeaponBack;

	private page_upgrade_ring m_PageUpgradeRing;
	private UISprite m_PageUpgradeRingBack;

	private pop_mission_list m_POPMission;
	private pop_rate m_POPRate;

	private page_upgrade_pet m_PagePet;
	private UISprite m_PagePetBack;

	private UISprite m_IconPet;
	private UISprite m_ImagePet;
	private UILabel m_UIPetLevel;

	private UISprite m_IconPetEmpty;

	private icon_weapon m_IconArrow;
	private icon_weapon m_IconBow;
	private icon_weapon m_IconShoes;
	private icon_weapon m_IconHelmet;
	private icon_weapon m_IconArmor;
	private icon_weapon m_IconWing;

	/// <summary>
	/// Per-slot arrays indexed in the same slot order as NEW_WEAPON; Init fills all six entries of
	/// each from the matching child under UI_Weapon.
	/// </summary>
	private MotionEffect[] m_IconMotion = new MotionEffect[6];
	private UISprite[] m_IconWaeponFull = new UISprite[6];
	private UISprite[] m_IconWaeponNew = new UISprite[6];

	private UISprite m_UIDungeonNew;
	private UISprite m_UIDungeonButton;
	private UILabel m_UIDungeonButtonStage;
	private UISprite m_UIDungeonLock;
	private UISprite m_UIStageButtonBefore;
	private UILabel m_UIStageButtonStage;
	private UISprite m_UIGrade;

	private UILabel m_UILevel;
	private UISprite m_UILevelGage;
	private UISprite m_UILevelNew;

	private UILabel m_UIEXP;
	private UILabel m_UIGold;
	private UILabel m_UICash;
	private UILabel m_UISoul;
	private UILabel m_UICash_Ring;
	private UILabel m_UIFree_Ring;

	private UILabel m_UIRankingID;

	private SkeletonAnimation m_Spine;
	private Vector3 m_TempVec = new Vector3();
	private StringBuilder m_TempStr = new StringBuilder();

	private int m_Mode = 1;
	public pop_alert m_POPAlert;
	public icon_gift m_GiftIcon;

	/// <summary>
	/// Five ring slot widgets cloned from one template in Init; the array length fixes how many
	/// clones are made.
	/// </summary>
	private scroll_icon_set_ring[] m_UIRing = new scroll_icon_set_ring[5];

	/// <summary>
	/// Sets the grade sprite from the best hero mode, always hides the dungeon new and lock badges,
	/// and shows the before-stage button only when FocusStage is 1 or more, so a FocusStage of 0
	/// hides it.
	/// </summary>
	public void RefreshStageText()
	{
		m_UIGrade.spriteName = DEF_Balancing.getGradeSprite(DEF.Grade(DEF.HeroBestHeroMode));

		m_UIDungeonNew.gameObject.SetActive(false);
		m_UIDungeonLock.gameObject.SetActive(false);

		if (DEF.FocusStage >= 1) {
			m_UIStageButtonBefore.gameObject.SetActive (true);
		} else {
			m_UIStageButtonBefore.gameObject.SetActive (false);
		}
	}

	public void OnClick_LockDungeon()
	{

	}
	public void OnClick_OpenDungeon()
	{
		m_Root.GoHero (false, false);
	}
	public void OnClick_OpenStage()
	{
		OnClick_GoStage ();
	}

	/// <summary>
	/// Clears every new-weapon flag before handing control to the root, so no new badges carry over
	/// once the stage is entered.
	/// </summary>
	public void OnClick_GoStage()
	{
		var nLen = NEW_WEAPON.Length;
		for (int nIndex = 0; nIndex < nLen; ++nIndex) {
			NEW_WEAPON [nIndex] = false;
		}

		m_Root.GoStage();
	}

	public void OpenRatePOP_First()
	{
		m_POPRate.OpenFirst ();
	}
	public void OpenRatePOP_Second()
	{
		m_POPRate.OpenSecond ();
	}

	/// <summary>
	/// Each slot handler closes the pet page first, so the pet page and the weapon-upgrade page are
	/// never left open together, then clears only that slot's new flag and badge.
	/// </summary>
	public void OnClick_Arrow()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.ARROW);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[0]	= false;
		m_IconWaeponNew[0].gameObject.SetActive(false);
	}
	public void OnClick_Bow()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.BOW);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[1]	= false;
		m_IconWaeponNew[1].gameObject.SetActive(false);
	}
	public void OnClick_Shoes()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.SHOES);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[2]	= false;
		m_IconWaeponNew[2].gameObject.SetActive(false);
	}
	public void OnClick_Helmet()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.HELMET);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[3]	= false;
		m_IconWaeponNew[3].gameObject.SetActive(false);
	}
	public void OnClick_Armor()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.ARMOR);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[4]	= false;
		m_IconWaeponNew[4].gameObject.SetActive(false);
	}
	public void OnClick_Wing()
	{
		OnClick_ClosePetPage ();

		m_PageUpgradeWeapon.OnClick_Open (DEF_Balancing_Weapon.WEAPON.WING);
		m_PageUpgradeWeaponBack.gameObject.SetActive (true);

		NEW_WEAPON[5]	= false;
		m_IconWaeponNew[5].gameObject.SetActive(false);
	}
	public void OnClick_CloseUpgradePage()
	{
		m_PageUpgradeWeapon.OnClick_Close ();
		m_PageUpgradeWeaponBack.gameObject.SetActive (false);
	}
	/// <summary>
	/// A ranking id equal to "sample_player" gets an alert instead of the pet page.
	/// </summary>
	public void OnClick_Pet()
	{
		if( DEF.gRankingID == "sample_player" )
		{
			m_POPAlert.Open (RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_READY_HERO));
			return;
		}

		// Closing the weapon-upgrade page keeps the pet page the only one of the two open.
		OnClick_CloseUpgradePage ();

		m_PagePetBack.gameObject.SetActive (true);
		m_PagePet.OnClick_Open ();
	}
	public void OnClick_ClosePetPage()
	{
		m_PagePetBack.gameObject.SetActive (false);
		m_PagePet.OnClick_Close ();
	}




	/// <summary>
	/// Redraws all six slot icons, then badges, costume and pet icon; Init calls it after the
	/// icons, motions and Spine reference have been cached.
	/// </summary>
	public void RefreshWeapon()
	{
		// Each icon is given the first entry of its slot's weapon list, the same value
		// ResetCostume turns into an attachment name.
		m_IconArrow.	Refresh(DEF_Balancing_Weapon.WEAPON.ARROW,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0]);
		m_IconBow.		Refresh(DEF_Balancing_Weapon.WEAPON.BOW,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0]);
		m_IconShoes.	Refresh(DEF_Balancing_Weapon.WEAPON.SHOES,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.SHOES)[0]);
		m_IconHelmet.	Refresh(DEF_Balancing_Weapon.WEAPON.HELMET,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0]);
		m_IconArmor.	Refresh(DEF_Balancing_Weapon.WEAPON.ARMOR,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARMOR)[0]);
		m_IconWing.		Refresh(DEF_Balancing_Weapon.WEAPON.WING,DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.WING)[0]);

		// Only the arrow motion is started here; RefreshFull below then either restarts index 0
		// with AUTO_LEFT_RIGHT or calls StopMotion on it, depending on CheckFull.
		m_IconMotion[0].StartMotion (MotionEffect.TYPE.ZERO_BIG_ZERO);

		// RefreshFull runs after RefreshNew because it hides the new badge of any full slot, so
		// full wins over new.
		RefreshNew ();
		RefreshFull ();

		ResetCostume ();

		RefreshPetIcon ();
	}
	public void RefreshPetIcon()
	{
		// A negative pet index shows only the empty placeholder; otherwise the icon, pet image and
		// level label are shown, with both sprites taken from the same pet index.
		if (DEF.gPetIndex < 0) {
			m_IconPetEmpty.gameObject.SetActive (true);

			m_IconPet.gameObject.SetActive (false);
			m_ImagePet.gameObject.SetActive (false);
			m_UIPetLevel.gameObject.SetActive (false);
		} else {
			
			m_IconPetEmpty.gameObject.SetActive (false);

			m_IconPet.gameObject.SetActive (true);
			m_ImagePet.gameObject.SetActive (true);
			m_UIPetLevel.gameObject.SetActive (true);
			m_IconPet.spriteName = DEF_Balancing_Weapon.getPetSprite (DEF.gPetIndex);
			m_ImagePet.spriteName = DEF_Balancing_Weapon.getPetSprite (DEF.gPetIndex);
			m_UIPetLevel.text = DEF.gPetOpen.ToString ();
		}
	}
	/// <summary>
	/// Casts each index to WEAPON, so badge i follows CheckNew for the enum value i; the enum order
	/// must match the slot order set up in Init.
	/// </summary>
	public void RefreshNew()
	{
		var nLen = NEW_WEAPON.Length;
		for (int nIndex = 0; nIndex < nLen; nIndex++) {
			if (DEF_Balancing_Weapon.CheckNew ((DEF_Balancing_Weapon.WEAPON)(nIndex)) == true) {
				m_IconWaeponNew [nIndex].gameObject.SetActive (true);
			} else {
				m_IconWaeponNew [nIndex].gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// For a full slot, the full badge is shown, the new badge is forced off and a left-right
	/// motion with a move of 0.2 is started; otherwise the full badge is hidden and the motion
	/// stopped.
	/// </summary>
	public void RefreshFull()
	{
		var nLen = NEW_WEAPON.Length;
		for (int nIndex = 0; nIndex < nLen; nIndex++) {
			if (DEF_Balancing_Weapon.CheckFull ((DEF_Balancing_Weapon.WEAPON)(nIndex)) == true) {
				m_IconWaeponNew [nIndex].gameObject.SetActive (false);

				m_IconWaeponFull [nIndex].gameObject.SetActive (true);
				m_IconMotion [nIndex].StartMotion(MotionEffect.TYPE.AUTO_LEFT_RIGHT);
				m_IconMotion [nIndex].m_Move = 0.2f;
			} else {
				m_IconWaeponFull [nIndex].gameObject.SetActive (false);
				m_IconMotion [nIndex].StopMotion();
			}
		}
	}

	public void OnClick_Bag()
	{
		m_Root.OpenBag ();
	}
	public void OnClick_OpenHeroInfo()
	{
		m_POPHeroInfo.Open ();
	}
	/// <summary>
	/// Open is called with the new focus in both branches; the backing sprite is only switched on
	/// when the page was inactive, so picking another slot while it is open just re-targets it.
	/// </summary>
	public void OnClick_OpenRingUpgrade(int nFocus)
	{
		if (m_PageUpgradeRing.gameObject.activeSelf == false) {
			m_PageUpgradeRing.Open (nFocus);

			m_PageUpgradeRingBack.gameObject.SetActive (true);
		} else {
			m_PageUpgradeRing.Open (nFocus);
		}

		RefreshFocusRing (nFocus);
	}
	/// <summary>
	/// Resetting the focus to -1 clears the highlight on every ring slot and makes getRingSlotIndex
	/// return -1.
	/// </summary>
	public void OnClick_CloseRingUpgrade()
	{
		m_PageUpgradeRing.Close ();

		m_PageUpgradeRingBack.gameObject.SetActive (false);

		RefreshFocusRing (-1);
	}
	public void OnClick_AutoBlock()
	{
		m_POPAlert.Open (RootGlobal.GetString(RootGlobal.TAG.ALERT_AUTO_BLOCK));
	}

	/// <summary>
	/// Every slot gets the same focus index, so each widget decides for itself whether it is the
	/// selected one.
	/// </summary>
	public void RefreshFocusRing(int nFocus)
	{
		m_RingFocus = nFocus;

		var nLen = m_UIRing.Length;
		for (int nIndex = 0; nIndex < nLen; ++nIndex) {
			m_UIRing [nIndex].SetFocus (nFocus);
		}
	}
	public void RefreshSettingRing()
	{
		var nLen = m_UIRing.Length;
		for (int nIndex = 0; nIndex < nLen; ++nIndex) {
			m_UIRing [nIndex].Refresh ();
		}
	}
	/// <summary>
	/// Returns the slot last passed to RefreshFocusRing, or -1 when none is selected.
	/// </summary>
	public int getRingSlotIndex()
	{
		return m_RingFocus;
	}
	public void OpenPOPGetRing(int nMakeRing,bool nJustResult)
	{
		m_POPGetRing.Open (nMakeRing,nJustResult);
	}
	/// <summary>
	/// Opens the ring popup with -1 and false, unlike OpenPOPGetRing, which passes the caller's
	/// ring and result-only values.
	/// </summary>
	public void OnClick_OpenPOPGetRing()
	{
		m_POPGetRing.Open (-1,false);
	}
	public void OnClick_OpenPOPGetWeapon()
	{
		m_POPGetWeapon.Open ();
	}

	public void OnClick_Before()
	{
		m_UIStageButtonBefore.gameObject.SetActive (false);
	}

	/// <summary>
	/// Caches every child by fixed transform path; a renamed or missing child makes Find return
	/// null and the next call on it throws, so these paths must match the scene hierarchy.
	/// </summary>
	public void Init(RootInit nRoot)
	{
		m_Root = nRoot;

		// Subpages and popups are initialised right after lookup; those given this screen can call
		// back into it, for example to refresh weapons or ring focus.
		m_POPGetRing = transform.Find ("pop_get_ring").GetComponent<pop_get_ring> ();
		m_POPGetRing.Init ();

		m_POPGetWeapon = transform.Find ("pop_get_weapon").GetComponent<pop_get_weapon> ();
		m_POPGetWeapon.Init (this);

		m_POPHeroInfo = transform.Find ("pop_hero_info").GetComponent<pop_hero_info> ();
		m_POPHeroInfo.Init ();

		m_PageUpgradeWeapon = transform.Find ("page_upgrade_weapon").GetComponent<page_upgrade_weapon> ();
		m_PageUpgradeWeapon.Init (this);
		m_PageUpgradeWeaponBack = transform.Find ("page_upgrade_weapon_back").GetComponent<UISprite> ();

		m_PagePet = transform.Find ("page_upgrade_pet").GetComponent<page_upgrade_pet> ();
		m_PagePet.Init (this);
		m_PagePetBack = transform.Find ("page_upgrade_pet_back").GetComponent<UISprite> ();

		m_PageUpgradeRing = transform.Find ("page_upgrade_ring").GetComponent<page_upgrade_ring> ();
		m_PageUpgradeRing.Init (this);
		m_PageUpgradeRingBack = transform.Find ("page_upgrade_ring_back").GetComponent<UISprite> ();

		m_POPMission = transform.Find ("pop_mission_list").GetComponent<pop_mission_list> ();
		m_POPMission.Init ();
		m_POPRate = transform.Find ("pop_rate").GetComponent<pop_rate> ();
		m_POPRate.Init ();

		// The Spine reference must be set before RefreshWeapon below, because ResetCostume reads
		// it.
		m_Spine = transform.Find ("HeroSpine").GetComponent<SkeletonAnimation> ();

		m_IconMotion[0] = transform.Find ("UI_Weapon").Find ("arrow").GetComponent<MotionEffect>();
		m_IconMotion[1] = transform.Find ("UI_Weapon").Find ("bow").GetComponent<MotionEffect>();
		m_IconMotion[2] = transform.Find ("UI_Weapon").Find ("shoes").GetComponent<MotionEffect>();
		m_IconMotion[3] = transform.Find ("UI_Weapon").Find ("helmet").GetComponent<MotionEffect>();
		m_IconMotion[4] = transform.Find ("UI_Weapon").Find ("armor").GetComponent<MotionEffect>();
		m_IconMotion[5] = transform.Find ("UI_Weapon").Find ("wing").GetComponent<MotionEffect>();

		m_IconWaeponNew[0] = transform.Find ("UI_Weapon").Find ("arrow").Find ("new").GetComponent<UISprite> ();
		m_IconWaeponNew[1] = transform.Find ("UI_Weapon").Find ("bow").Find ("new").GetComponent<UISprite> ();
		m_IconWaeponNew[2] = transform.Find ("UI_Weapon").Find ("shoes").Find ("new").GetComponent<UISprite> ();
		m_IconWaeponNew[3] = transform.Find ("UI_Weapon").Find ("helmet").Find ("new").GetComponent<UISprite> ();
		m_IconWaeponNew[4] = transform.Find ("UI_Weapon").Find ("armor").Find ("new").GetComponent<UISprite> ();
		m_IconWaeponNew[5] = transform.Find ("UI_Weapon").Find ("wing").Find ("new").GetComponent<UISprite> ();

		m_IconWaeponFull[0] = transform.Find ("UI_Weapon").Find ("arrow").Find ("full").GetComponent<UISprite> ();
		m_IconWaeponFull[1] = transform.Find ("UI_Weapon").Find ("bow").Find ("full").GetComponent<UISprite> ();
		m_IconWaeponFull[2] = transform.Find ("UI_Weapon").Find ("shoes").Find ("full").GetComponent<UISprite> ();
		m_IconWaeponFull[3] = transform.Find ("UI_Weapon").Find ("helmet").Find ("full").GetComponent<UISprite> ();
		m_IconWaeponFull[4] = transform.Find ("UI_Weapon").Find ("armor").Find ("full").GetComponent<UISprite> ();
		m_IconWaeponFull[5] = transform.Find ("UI_Weapon").Find ("wing").Find ("full").GetComponent<UISprite> ();

		m_IconPet = transform.Find ("UI_Weapon").Find ("pet").Find ("icon").GetComponent<UISprite> ();
		m_ImagePet = transform.Find ("UI_Weapon").Find ("pet").Find ("icon").Find ("PetSpine").GetComponent<UISprite> ();
		m_UIPetLevel = transform.Find ("UI_Weapon").Find ("pet").Find ("icon").Find ("level").GetComponent<UILabel> ();

		m_IconPetEmpty = transform.Find ("UI_Weapon").Find ("pet").Find ("empty").GetComponent<UISprite> ();

		m_IconArrow = transform.Find ("UI_Weapon").Find ("arrow").Find ("icon").GetComponent<icon_weapon> ();
		m_IconArrow.Init ();
		m_IconBow = transform.Find ("UI_Weapon").Find ("bow").Find ("icon").GetComponent<icon_weapon> ();
		m_IconBow.Init ();
		m_IconShoes = transform.Find ("UI_Weapon").Find ("shoes").Find ("icon").GetComponent<icon_weapon> ();
		m_IconShoes.Init ();
		m_IconHelmet = transform.Find ("UI_Weapon").Find ("helmet").Find ("icon").GetComponent<icon_weapon> ();
		m_IconHelmet.Init ();
		m_IconArmor = transform.Find ("UI_Weapon").Find ("armor").Find ("icon").GetComponent<icon_weapon> ();
		m_IconArmor.Init ();
		m_IconWing = transform.Find ("UI_Weapon").Find ("wing").Find ("icon").GetComponent<icon_weapon> ();
		m_IconWing.Init ();

		m_UIDungeonNew = transform.Find ("UI_Select").Find ("button_dungeon").Find ("new").GetComponent<UISprite> ();
		m_UIDungeonButton = transform.Find ("UI_Select").Find ("button_dungeon").Find ("button").GetComponent<UISprite> ();
		m_UIDungeonButtonStage = transform.Find ("UI_Select").Find ("button_dungeon").Find ("button").Find ("stage").GetComponent<UILabel> ();
		m_UIDungeonLock = transform.Find ("UI_Select").Find ("button_dungeon").Find ("lock").GetComponent<UISprite> ();
		m_UIStageButtonBefore = transform.Find ("UI_Select").Find ("button_before").GetComponent<UISprite>();
		m_UIGrade = transform.Find ("UI_Ranking").Find ("grade").GetComponent<UISprite>();

		m_UILevel = transform.Find ("UI_Up").Find ("level").Find ("level").GetComponent<UILabel>();
		m_UILevelNew = transform.Find ("UI_Up").Find ("level").Find ("new").GetComponent<UISprite>();
		m_UILevelGage = transform.Find ("UI_Up").Find ("level").Find ("gage").GetComponent<UISprite>();
		m_UIEXP = transform.Find ("UI_Up").Find ("level").Find ("exp").GetComponent<UILabel> ();

		m_UIGold = transform.Find ("UI_Up").Find ("gold").Find ("count").GetComponent<UILabel> ();
		m_UICash = transform.Find ("UI_Up").Find ("cash").Find ("count").GetComponent<UILabel> ();
		m_UISoul = transform.Find ("UI_Up").Find ("soul").Find ("count").GetComponent<UILabel> ();

		m_UICash_Ring = transform.Find ("UI_Ring").Find ("UI_RingGatcha").Find ("cash").GetComponent<UILabel> ();
		m_UIFree_Ring = transform.Find ("UI_Ring").Find ("UI_RingGatcha").Find ("free").GetComponent<UILabel> ();

		m_UIRankingID = transform.Find ("UI_Ranking").Find ("id").GetComponent<UILabel> ();

		// The ring template is cloned five times under its own parent, each clone given scale 1,
		// activated and told its index 0 to 4.
		var nUIRing = transform.Find ("UI_Ring").Find ("Grid").Find("scroll_icon_set_ring").GetComponent<scroll_icon_set_ring>();
		for (int nIndex = 0; nIndex < m_UIRing.Length; nIndex++)
		{
			m_UIRing[nIndex]	= (scroll_icon_set_ring)GameObject.Instantiate (nUIRing, nUIRing.transform.position, Quaternion.identity);
			m_UIRing[nIndex].transform.parent = nUIRing.transform.parent;
			m_UIRing[nIndex].transform.localScale = new Vector3 (1f, 1f, 1f);
			m_UIRing[nIndex].gameObject.SetActive (true);

			m_UIRing [nIndex].Init (this, nIndex);
		}
		// The template itself is hidden after cloning so only the five clones show.
		nUIRing.gameObject.SetActive (false);

		// Focus is reset only after m_UIRing is filled, since RefreshFocusRing loops over every
		// entry.
		RefreshFocusRing (-1);
		for (int nNew = 0; nNew < NEW_WEAPON.Length; nNew++) {
			NEW_WEAPON[nNew] = false;
		}
		// Weapon flags are cleared before RefreshWeapon, which then draws badges from CheckNew and
		// CheckFull.
		RefreshWeapon ();

		LoadBanner ();

		m_GiftIcon.Init ();
		m_GiftIcon.Refresh ();
	}

	/// <summary>
	/// Set once the Spine hero has been seen active, so the costume is applied a single time from
	/// FixedUpdate.
	/// </summary>
	private bool m_SpineInit = false;
	void FixedUpdate()
	{
		// ResetCostume returns early while the Spine hero is inactive, so the costume is
		// re-applied here the first time it is found active and enabled.
		if (m_SpineInit == false && m_Spine != null && m_Spine.isActiveAndEnabled == true) {
			m_SpineInit = true;
			ResetCostume ();
		}

		// Mission checks run every fixed step, before the labels are refreshed.
		m_POPMission.CheckMission ();

		// The shared builder is cleared with Remove(0, Length) before each use; ResetCostume
		// clears it the same way, so neither leaves text for the other.
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("LV.");
		m_TempStr.Append (DEF.LEVEL().ToString ());
		m_UILevel.text = m_TempStr.ToString ();

		// Converted to float before dividing, so for example 30 shown EXP over 120 gives a fill of
		// 0.25 rather than integer 0.
		float nGage = DEF.gSHOWEXP;
		nGage /= DEF.gSHOWEXPMAX;
		m_UILevelGage.fillAmount = nGage;
		// The level badge is toggled only when its active state has to change, so while LevelPoint
		// stays above 0 it is switched on just once.
		if (DEF.LevelPoint > 0) {
			if (m_UILevelNew.gameObject.activeSelf == false) {
				m_UILevelNew.gameObject.SetActive (true);
			}
		} else {
			if (m_UILevelNew.gameObject.activeSelf == true) {
				m_UILevelNew.gameObject.SetActive (false);
			}
		}

		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append (DEF.gSHOWEXP.ToString ());
		m_TempStr.Append ("/");
		m_TempStr.Append (DEF.gSHOWEXPMAX.ToString ());
		m_UIEXP.text = m_TempStr.ToString ();
		m_UIGold.text = DEF.GOLD.ToString();
		m_UICash.text = DEF.Cash.ToString();
		m_UISoul.text = DEF.ARTIFACT.ToString();

		// The id label is written only while its text is shorter than 3 characters: "-" keeps it
		// being checked, and once an id of 3 or more characters is shown it is no longer
		// overwritten.
		if (m_UIRankingID.text.Length < 3) {
			if (DEF.gRankingID.Length == 0) {
				m_UIRankingID.text = "-";
			} else {
				m_UIRankingID.text = DEF.gRankingID;
			}
		}

		// A bonus string longer than one character swaps the cash price label for the free label;
		// the pair is only switched when the cash label's current state disagrees.
		if (DEF.gBonus.Length > 1) {
			if (m_UICash_Ring.gameObject.activeSelf == true) {
				m_UICash_Ring.gameObject.SetActive (false);
				m_UIFree_Ring.gameObject.SetActive (true);
			}
		} else {
			if (m_UICash_Ring.gameObject.activeSelf == false) {
				m_UICash_Ring.gameObject.SetActive (true);
				m_UIFree_Ring.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Maps each equipped slot's first list entry plus one to an attachment name, for example entry
	/// 4 gives "armor_5", applied to the armor and both glove slots.
	/// </summary>
	public void ResetCostume()
	{
		// Skips while the Spine hero is inactive; FixedUpdate re-applies the costume once it
		// becomes active.
		if (m_Spine.isActiveAndEnabled == false) {
			return;
		}

		var nTempArmor = DEF_Balancing_Weapon.GetListWeapon (DEF_Balancing_Weapon.WEAPON.ARMOR)[0] + 1;
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("armor_");
		m_TempStr.Append (nTempArmor.ToString());
		SetSlot ("armor_1", m_TempStr.ToString ());
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("glove_left_");
		m_TempStr.Append (nTempArmor.ToString());
		SetSlot ("glove_left_1", m_TempStr.ToString ());
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("glove_right_");
		m_TempStr.Append (nTempArmor.ToString());
		SetSlot ("glove_right_1", m_TempStr.ToString ());

		// Shoes set three slots; the centre one gets a "_1" suffix, so entry 2 gives "shoes_3_1".
		var nTempShoes = DEF_Balancing_Weapon.GetListWeapon (DEF_Balancing_Weapon.WEAPON.SHOES)[0] + 1;
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("shoes_");
		m_TempStr.Append (nTempShoes.ToString());
		m_TempStr.Append ("_1");
		SetSlot ("shoes_1_1", m_TempStr.ToString ());
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("shoes_left_");
		m_TempStr.Append (nTempShoes.ToString());
		SetSlot ("shoes_left_1", m_TempStr.ToString ());
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("shoes_right_");
		m_TempStr.Append (nTempShoes.ToString());
		SetSlot ("shoes_right_1", m_TempStr.ToString ());

		// Knee attachments are only set for these seven shoe numbers; for any other number the
		// knee slots keep whatever attachment they already had.
		if (nTempShoes == 10 || nTempShoes == 12 || nTempShoes == 15 || nTempShoes == 17 || nTempShoes == 19 || nTempShoes == 20 || nTempShoes == 21) {
			m_TempStr.Remove (0, m_TempStr.Length);
			m_TempStr.Append ("knee_left_");
			m_TempStr.Append (nTempShoes.ToString());
			SetSlot ("knee_left", m_TempStr.ToString ());
			m_TempStr.Remove (0, m_TempStr.Length);
			m_TempStr.Append ("knee_right_");
			m_TempStr.Append (nTempShoes.ToString());
			SetSlot ("knee_right", m_TempStr.ToString ());
		}

		// Bow, helmet and wing each drive a single slot with the same plus-one naming.
		var nTempBow = DEF_Balancing_Weapon.GetListWeapon (DEF_Balancing_Weapon.WEAPON.BOW)[0] + 1;
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("bow_");
		m_TempStr.Append (nTempBow.ToString());
		SetSlot ("bow_1", m_TempStr.ToString ());

		var nTempHelmet = DEF_Balancing_Weapon.GetListWeapon (DEF_Balancing_Weapon.WEAPON.HELMET)[0] + 1;
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("helmet_");
		m_TempStr.Append (nTempHelmet.ToString());
		SetSlot ("helmet_1", m_TempStr.ToString ());

		var nTempWing = DEF_Balancing_Weapon.GetListWeapon (DEF_Balancing_Weapon.WEAPON.WING)[0] + 1;
		m_TempStr.Remove (0, m_TempStr.Length);
		m_TempStr.Append ("wing_");
		m_TempStr.Append (nTempWing.ToString());
		SetSlot ("wing_1", m_TempStr.ToString ());
	}
	/// <summary>
	/// Attaches only when the skeleton has a slot of that name, so a missing slot is skipped
	/// silently instead of being passed to SetAttachment.
	/// </summary>
	private void SetSlot(string nSlot, string nAttach)
	{
		if (m_Spine.skeleton.FindSlot (nSlot) != null) {
			m_Spine.skeleton.SetAttachment (nSlot, nAttach);
		}
	}

	private MyBanner m_UIBannerTexture;
	/// <summary>
	/// Called at the end of Init; finds the banner under UI_Up and initialises it.
	/// </summary>
	void LoadBanner()
	{
		m_UIBannerTexture = transform.Find ("UI_Up").Find ("MyBanner").GetComponent<MyBanner> ();
		m_UIBannerTexture.Init ();
	}
}
