/*
 * Drives the hero page, opened from the main page, through its lineup, purchase, upgrade, colour,
 * gear, artifact and mission popups. Each test sets DEF or hero records after EnterMain and, where
 * the page must show them, before OpenHeroPage. It then taps the popups and checks DEF, the hero
 * records and the show output. Several tests end with DEF.LOAD to confirm that the values came
 * back from the save.
 */
using Xunit;

// The hero page (page_main OnClick_OpenDungeon) and its popups.
public class HeroTests : GameTest
{
	const string HERO = "RootInit/page_hero";
	const string DETAIL = HERO + "/pop_hero_detail";
	const string ARTIFACT = HERO + "/pop_hero_weapon/tap_1/pop_hero_weapon_artifact";
	/// <summary>
	/// The path opens a quote that each use closes, as in MISSION_ROW + "/4star\"" or MISSION_ROW +
	/// "\"".
	/// </summary>
	const string MISSION_ROW = "\"" + HERO + "/pop_mission/tap_1/pop_hero_mission/Scroll View/Grid/scroll_item_hero_mission(Clone)#0";

	// The title, the main page, then the hero page; set DEF first for what the page shows.
	void OpenHeroPage()
	{
		// The one-second wait lets the page finish opening before later taps reach its popups.
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1");
	}

	/// <summary>
	/// Returns the show output of the alert's text node, for matching against Text.
	/// </summary>
	string Alert()
	{
		return m_Player.Command("show RootInit/pop_alert/text");
	}

	static string Text(RootGlobal.TAG nTag)
	{
		return "text \"" + RootGlobal.GetString(nTag) + "\"";
	}

	/// <summary>
	/// Sums the colour balls over the first LOCK_HERO_COUNT heroes, so a purchase counts wherever
	/// its balls land.
	/// </summary>
	static int ColorBalls()
	{
		int n = 0;
		for (int i = 0; i < DEF_Balancing_Hero.LOCK_HERO_COUNT; i++) n += DEF.getHeroColorBall(i);
		return n;
	}

	/// <summary>
	/// Hero 0 is taken out of and put back into the lineup, hero 1 is bought for gold, and a
	/// starting slot is bought for cash; all three survive a reload.
	/// </summary>
	[Fact]
	public void LineupChangesHeroBoughtAndSlotOpened()
	{
		EnterMain();
		DEF.HeroBestHeroMode = 5;	// hero 1 opens at stage 5, for 5000 gold
		DEF.UseGold(5000);
		DEF.UseCash(300);
		OpenHeroPage();

		// The detail popup already shows hero 0 when the page opens; removing it sets starting
		// slot 0 to -1 and clears the slot's icon.
		Run("tap " + DETAIL + " OnClick_SetOff");
		Assert.Equal(-1, DEF.gHeroStartingList[0]);
		Assert.DoesNotContain("icon", m_Player.Command("show \"" + HERO + "/list_starting/scroll_hero_starting(Clone)#0\""));
		Run("tap " + DETAIL + " OnClick_SetOn");
		Assert.Equal(0, DEF.gHeroStartingList[0]);
		Assert.Contains("icon [hero_1]", m_Player.Command("show \"" + HERO + "/list_starting/scroll_hero_starting(Clone)#0\""));

		// Row #1 is hero 1, which is still locked, so the detail popup shows the buy button and
		// its price.
		Run("tap \"" + HERO + "/Scroll View/Grid/scroll_icon_hero(Clone)#1\" OnClick");
		Assert.Contains("coin \"5000\"", m_Player.Command("show " + DETAIL + "/info_hero/button_buy"));
		// The buy takes two taps: the detail popup's button, then the confirm in pop_hero_buy.
		Run("tap " + DETAIL + " OnClick_Buy", "tap " + HERO + "/pop_hero_buy OnClick_Buy");
		Assert.Equal(2, DEF.gHeroOpen);
		Assert.Equal(0, DEF.GOLD);

		// Tapping the locked third starting slot opens the slot purchase popup, priced at 300
		// cash.
		Run("tap \"" + HERO + "/list_starting/scroll_hero_starting(Clone)#2\" OnClick");
		Assert.Contains("cash \"300\"", m_Player.Command("show " + HERO + "/pop_hero_slotopen"));
		Run("tap " + HERO + "/pop_hero_slotopen OnClick_Open");
		// The open-slot count rises from 1 to 2, and all 300 cash is spent.
		Assert.Equal(2, DEF.gHeroOpenStarting);
		Assert.Equal(0, DEF.Cash);

		// DEF.LOAD reads the save back, so these checks show that the purchases and the lineup
		// were written.
		DEF.LOAD();
		Assert.Equal(2, DEF.gHeroOpen);
		Assert.Equal(2, DEF.gHeroOpenStarting);
		Assert.Equal(0, DEF.gHeroStartingList[0]);
	}

	/// <summary>
	/// Without cash, the slot purchase alerts and the open-slot count stays at 1.
	/// </summary>
	[Fact]
	public void SlotOpenWithoutCashIsRefused()
	{
		EnterMain();
		OpenHeroPage();
		Run("tap \"" + HERO + "/list_starting/scroll_hero_starting(Clone)#2\" OnClick", "tap " + HERO + "/pop_hero_slotopen OnClick_Open");
		Assert.Contains(Text(RootGlobal.TAG.ALERT_LESS_CASH), Alert());
		Assert.Equal(1, DEF.gHeroOpenStarting);
	}

	/// <summary>
	/// One test walks hero 0 through a level-up for 1000 gold, a plus for 100 cash, a grade-up for
	/// 1000 cash and a colour-up for 20 balls.
	/// </summary>
	[Fact]
	public void HeroLevelPlusGradeAndColourRise()
	{
		EnterMain();
		DEF.UseGold(1000);
		// 100 cash is for the plus and 1000 for the grade-up, so both spend down to the 1000 and
		// then 0 checked below.
		DEF.UseCash(100 + 1000);
		OpenHeroPage();
		struct_hero tHero = DEF_Balancing_Hero.getHero(0);

		// Star 0 levels up at 100%.
		Run("tap " + HERO + " OnClick_LevelUP", "tap " + HERO + "/pop_hero_levelup OnClick_LevelUP", "wait 3");
		Assert.Equal(1, tHero.LEVEL);
		Assert.Equal(0, DEF.GOLD);
		Assert.Contains("level \"LV.1\"", m_Player.Command("show " + DETAIL + "/info_hero/level_gage"));

		Run("tap " + HERO + " OnClick_PlusUP", "tap " + HERO + "/pop_hero_plus OnClick_Plus", "wait 3");
		Assert.Equal(1, tHero.PLUS);
		// The plus cost 100 of the 1100 cash.
		Assert.Equal(1000, DEF.Cash);

		// Level and plus are set straight to 10 so that the grade-up button offers the 1000-cash
		// upgrade.
		tHero.LEVEL = 10;
		tHero.PLUS = 10;
		Run("tap " + DETAIL + " OnClick_Upgrade");
		Assert.Contains("cash \"1000\"", m_Player.Command("show " + HERO + "/pop_hero_gradeup/pop"));
		Run("tap " + HERO + "/pop_hero_gradeup OnClick_OpenUpgradePOP", "tap " + HERO + "/pop_hero_gradeup OnClick_GradeUP", "wait 3");
		Assert.Equal(1, tHero.STAR);
		// A grade-up raises STAR by one and resets LEVEL to 0.
		Assert.Equal(0, tHero.LEVEL);
		Assert.Equal(0, DEF.Cash);

		tHero.STAR = 5;
		// 20 balls for hero 0, which the colour-up spends in full while raising STAR from 5 to 6.
		DEF.UseHeroColorBall(0, 20);
		Run("tap " + DETAIL + " OnClick_ColorUP", "tap " + HERO + "/pop_hero_colorup OnClick_ColorUP", "wait 3");
		Assert.Equal(6, tHero.STAR);
		Assert.Equal(0, DEF.getHeroColorBall(0));

		DEF.LOAD();
		Assert.Equal(6, DEF_Balancing_Hero.getHero(0).STAR);
	}

	/// <summary>
	/// At the star-0 cap the level-up alerts before anything is spent.
	/// </summary>
	[Fact]
	public void LevelUpAtMaxLevelIsRefused()
	{
		EnterMain();
		// Plenty of gold, so the refusal can only come from the level cap.
		DEF.UseGold(100000);
		DEF_Balancing_Hero.getHero(0).LEVEL = 10;	// the star-0 cap
		OpenHeroPage();
		Run("tap " + HERO + " OnClick_LevelUP");
		Assert.Contains(Text(RootGlobal.TAG.ALERT_MAX_LEVEL_HERO), Alert());
		Assert.Equal(10, DEF_Balancing_Hero.getHero(0).LEVEL);
		Assert.Equal(100000, DEF.GOLD);
	}

	/// <summary>
	/// The small silver pack turns 200 diamonds into 5 colour balls, and the balls are saved.
	/// </summary>
	[Fact]
	public void ColourShopSpendsDiamondsForBalls()
	{
		EnterMain();
		DEF.UseDiamond(200);
		OpenHeroPage();
		Run("tap " + HERO + " OnClick_ColorShop", "tap " + HERO + "/pop_color_shop OnClick_Gatcha_OpenSilverSmall",
			"tap " + HERO + "/pop_color_shop/pop_color_shop_result OnClick_Buy");
		Assert.Equal(0, DEF.Diamond);
		Assert.Equal(5, ColorBalls());
		Assert.Contains("count \"5\"", m_Player.Command("show " + HERO + "/pop_color_shop/pop_color_shop_result/icon_colorball_result"));
		DEF.LOAD();
		Assert.Equal(5, ColorBalls());
	}

	/// <summary>
	/// Without diamonds, the gold colour pack alerts and no balls are added.
	/// </summary>
	[Fact]
	public void ColourShopWithoutDiamondsIsRefused()
	{
		EnterMain();
		OpenHeroPage();
		Run("tap " + HERO + " OnClick_ColorShop", "tap " + HERO + "/pop_color_shop OnClick_Gatcha_OpenGold");
		Assert.Contains(Text(RootGlobal.TAG.ALERT_LESS_DIAMOND), Alert());
		Assert.Equal(0, ColorBalls());
	}

	/// <summary>
	/// An attack piece is worn in hero 0's first slot and then removed; the slot shows its +3 while
	/// worn and the base icon once empty.
	/// </summary>
	[Fact]
	public void HeroGearGoesOnAndOff()
	{
		EnterMain();
		// Hero 0's slot 0 takes attack gear.
		DEF_Balancing_Hero.ADD_HeroWeapon(DEF_Balancing_Hero.WEAPON.ATT, DEF_Balancing_Hero.WEAPON_SET.SET1, 2, 3);
		OpenHeroPage();
		string tSlot = DETAIL + "/info_hero/Grid/icon_hero_set_weapon_0";

		Run("tap " + tSlot + " OnClick", "tap " + DETAIL + "/pop_heros_weapon OnClick_SetOn");
		// getHeroWeapon returns 0 while the piece is worn and -1 once the slot is empty.
		Assert.Equal(0, DEF_Balancing_Hero.getHeroWeapon(0, 0, false));
		Assert.Contains("plus \"+3\"", m_Player.Command("show " + tSlot));

		Run("tap " + tSlot + " OnClick", "tap " + DETAIL + "/pop_heros_weapon OnClick_SetOff");
		Assert.Equal(-1, DEF_Balancing_Hero.getHeroWeapon(0, 0, false));
		Assert.Contains("base_icon", m_Player.Command("show " + tSlot));
	}

	/// <summary>
	/// A piece of another sort (HP) is refused for the attack slot, which stays -1.
	/// </summary>
	[Fact]
	public void HeroGearOfAnotherSortIsRefused()
	{
		EnterMain();
		DEF_Balancing_Hero.ADD_HeroWeapon(DEF_Balancing_Hero.WEAPON.HP, DEF_Balancing_Hero.WEAPON_SET.SET1, 0, 0);
		OpenHeroPage();
		Run("tap " + DETAIL + "/info_hero/Grid/icon_hero_set_weapon_0 OnClick", "tap " + DETAIL + "/pop_heros_weapon OnClick_SetOn");
		Assert.Contains(Text(RootGlobal.TAG.ALERT_NEED_EQUAL_SORT), Alert());
		Assert.Equal(-1, DEF_Balancing_Hero.getHeroWeapon(0, 0, false));
	}

	/// <summary>
	/// One artifact is bought for 100 points, a second slot for 200 cash, and an upgrade for the
	/// remaining 50 points; the artifact then sells back for 15.
	/// </summary>
	[Fact]
	public void ArtifactSlotShopUpgradeAndSell()
	{
		EnterMain();
		DEF.UseCash(200);
		// 150 points cover the 100-point purchase and the 50-point upgrade exactly.
		DEF.UseArtifact(150);
		OpenHeroPage();

		// The shop's first item is the seed: artifact 0, grade 0, for 100 points.
		Run("tap " + HERO + "/pop_hero_shop Open");
		Assert.Contains("needartifact \"100\"", m_Player.Command("show " + HERO + "/pop_hero_shop/tap_1/pop_hero_shop_artifact/item"));
		Run("tap " + HERO + "/pop_hero_shop/tap_1/pop_hero_shop_artifact OnClick_Buy", "tap " + HERO + "/pop_hero_shop OnClick_Close");
		Assert.Equal(1000, DEF.gArtifactList[0]);
		// 150 - 100 = 50 points left after the purchase.
		Assert.Equal(50, DEF.ARTIFACT);

		// Row #1 is the locked second slot; buying it raises gArtifactMax to 2 for all 200 cash.
		Run("tap " + HERO + "/pop_hero_weapon Open",
			"tap \"" + ARTIFACT + "/Scroll View/Grid/scroll_item_hero_artifact(Clone)#1\" OnClick",
			"tap " + ARTIFACT + "/pop_hero_weapon_artifact_slot OnClick_Buy");
		Assert.Equal(2, DEF.gArtifactMax);
		Assert.Equal(0, DEF.Cash);

		Run("tap \"" + ARTIFACT + "/Scroll View/Grid/scroll_item_hero_artifact(Clone)#0\" OnClick", "tap " + ARTIFACT + " OnClick_Upgrade",
			"tap " + ARTIFACT + "/pop_hero_weapon_artifact_up OnClick_Upgrade");
		// The upgrade raises the artifact to level 1 and uses the last 50 points.
		Assert.Equal(1, DEF_Balancing_Artifact.GetInfoLevel(DEF.gArtifactList[0]));
		Assert.Equal(0, DEF.ARTIFACT);

		// The free sale gives back a tenth of the 150 points put in.
		Run("tap " + ARTIFACT + " OnClick_Sell", "tap " + ARTIFACT + "/pop_hero_weapon_artifact_sell OnClick_Sell",
			"tap " + ARTIFACT + "/pop_hero_weapon_artifact_sell OnClick_Sell_OK");
		// The sale empties the slot back to -1 and pays 15 points, a tenth of 100 + 50.
		Assert.Equal(-1, DEF.gArtifactList[0]);
		Assert.Equal(15, DEF.ARTIFACT);

		DEF.LOAD();
		Assert.Equal(2, DEF.gArtifactMax);
		Assert.Equal(15, DEF.ARTIFACT);
	}

	/// <summary>
	/// With no points, the shop purchase alerts and the first slot stays empty at -1.
	/// </summary>
	[Fact]
	public void ArtifactBuyWithoutPointsIsRefused()
	{
		EnterMain();
		OpenHeroPage();
		Run("tap " + HERO + "/pop_hero_shop Open", "tap " + HERO + "/pop_hero_shop/tap_1/pop_hero_shop_artifact OnClick_Buy");
		Assert.Contains(Text(RootGlobal.TAG.ALERT_LESS_ARTIFACT), Alert());
		Assert.Equal(-1, DEF.gArtifactList[0]);
	}

	/// <summary>
	/// Claiming the 4-star mission records 1 in gHeroMissionClear[0], hides the claim button and
	/// survives a reload.
	/// </summary>
	[Fact]
	public void HeroMissionStarIsRecorded()
	{
		EnterMain();
		// Row 0 lists heroes 0, 3, 10 and 14; its first mission needs all four at 4 stars (STAR 3).
		foreach (int i in new[] { 0, 3, 10, 14 }) DEF_Balancing_Hero.getHero(i).STAR = 3;
		OpenHeroPage();
		Run("tap " + HERO + "/pop_mission Open");
		Assert.Contains("button_success", m_Player.Command("show " + MISSION_ROW + "/4star\""));

		// The claim button is named OnClick_Star4 and acts on the row, not on its 4star child.
		Run("tap " + MISSION_ROW + "\" OnClick_Star4", "wait 0.5");
		Assert.Equal(1, DEF.gHeroMissionClear[0]);
		string tShow = m_Player.Command("show " + MISSION_ROW + "/4star\"");
		Assert.Contains("finish", tShow);
		Assert.DoesNotContain("button_success", tShow);
		Assert.Contains("max \"10 [FF7900FF]/ 930%\"", m_Player.Command("show " + MISSION_ROW + "\""));

		DEF.LOAD();
		Assert.Equal(1, DEF.gHeroMissionClear[0]);
	}

	/// <summary>
	/// The 5-star step needs STAR 4, so with STAR 3 it shows neither the claim button nor the
	/// finished mark.
	/// </summary>
	[Fact]
	public void HeroMissionNotReachedOffersNoClaim()
	{
		EnterMain();
		foreach (int i in new[] { 0, 3, 10, 14 }) DEF_Balancing_Hero.getHero(i).STAR = 3;
		OpenHeroPage();
		Run("tap " + HERO + "/pop_mission Open");
		// The 5-star mission needs STAR 4: only the waiting button shows.
		string tShow = m_Player.Command("show " + MISSION_ROW + "/5star\"");
		Assert.Contains("button", tShow);
		Assert.DoesNotContain("button_success", tShow);
		Assert.DoesNotContain("finish", tShow);
	}
}
