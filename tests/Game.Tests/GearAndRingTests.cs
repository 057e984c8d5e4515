/*
 * Runs the gear, pet and ring screens through text commands and checks the game's static state,
 * the text that show returns and the JSON save. Each test seeds gear or rings through the
 * balancing lists before EnterMain, then gives gold or cash and sends tap, wait and show commands
 * through Run or m_Player. Path constants and small helpers build the quoted node paths, the
 * expected alert line and the filtered lists the assertions compare. Gold and cash are added after
 * EnterMain, and the amounts are sized so that a successful purchase leaves a round remainder,
 * often zero.
 */
using System.Linq;
using LitJson;
using Xunit;

// Gear upgrade, pets, ring slots, making and selling rings, the ring and gear draws,
// each from the start through the main page's taps.
public class GearAndRingTests : GameTest
{
	const string MAIN = "RootInit/page_main";
	const string GEAR = MAIN + "/page_upgrade_weapon";
	const string PET = MAIN + "/page_upgrade_pet";
	const string RING = MAIN + "/page_upgrade_ring";
	/// <summary>
	/// The trailing # takes the slot index appended at each use, as SLOT + "0" for the first ring
	/// slot and SLOT + "1" for the second.
	/// </summary>
	const string SLOT = MAIN + "/UI_Ring/Grid/scroll_icon_set_ring(Clone)#";

	/// <summary>
	/// Builds the expected text line of the alert popup from the string table, so the assertions
	/// follow RootGlobal.GetString rather than a literal message.
	/// </summary>
	static string Alert(RootGlobal.TAG nTag) { return "text \"" + RootGlobal.GetString(nTag) + "\""; }
	/// <summary>
	/// The path is quoted because node names contain spaces and clone suffixes, such as "Scroll
	/// View" and "item(Clone)#0".
	/// </summary>
	string Show(string path) { return m_Player.Command("show \"" + path + "\""); }
	/// <summary>
	/// Parses the gSave entry again on each call, so it reflects whatever the last save wrote;
	/// fields are read by key, such as "m_Gold", "gListRing" or "Slot".
	/// </summary>
	static JsonData Saved() { return JsonMapper.ToObject(EncryptedPlayerPrefs.GetString("gSave")); }
	/// <summary>
	/// Drops negative entries and keeps the rest in list order, so the assertions can compare whole
	/// arrays such as { 1, 0 }.
	/// </summary>
	static int[] Gear(DEF_Balancing_Weapon.WEAPON w) { return DEF_Balancing_Weapon.GetListWeapon(w).Where(l => l >= 0).ToArray(); }
	static int[] Rings() { return DEF_Balancing_Ring.GetListRing().Where(r => r >= 0).ToArray(); }
	/// <summary>
	/// Sums the pieces over the six kinds 0 to 5. The draw test expects 16 after one draw of ten,
	/// so a new game holds one piece of each kind: 6 + 10 = 16, then 26 and 36.
	/// </summary>
	static int GearCount() { int n = 0; for (int w = 0; w < 6; w++) n += Gear((DEF_Balancing_Weapon.WEAPON)w).Length; return n; }
	// A row of a ring list is named after the ring it shows: "a" + (grade+1)*10000 + sort+1.
	static string Row(string page, string name) { return "tap \"" + page + "/Scroll View/Grid/" + name + "\" OnClick"; }

	/// <summary>
	/// An upgrade merges two +0 pieces into one +1 for 300 gold, and the spare piece sells for 60;
	/// closing the page writes both values to the save.
	/// </summary>
	[Fact]
	public void GearUpgradeMergesTwoPiecesSellPaysAndCloseSaves()
	{
		// A new game already holds one +0 armour piece, so these two make three; the upgrade
		// leaves { 1, 0 }.
		DEF_Balancing_Weapon.ListWeaponAdd(DEF_Balancing_Weapon.WEAPON.ARMOR, 0);
		DEF_Balancing_Weapon.ListWeaponAdd(DEF_Balancing_Weapon.WEAPON.ARMOR, 0);
		EnterMain();
		// 1000 gold against a price of 300 leaves the 700 checked below.
		DEF.UseGold(1000);

		Assert.Contains("coin \"300\"", Run("tap " + MAIN + " OnClick_Armor", "wait 0.5", "show " + GEAR + "/pop/text_upgrade_weapon"));
		Run("tap " + GEAR + " OnClick_Upgrade", "wait 0.5");
		Assert.Equal(new[] { 1, 0 }, Gear(DEF_Balancing_Weapon.WEAPON.ARMOR));
		Assert.Equal(700, DEF.GOLD);
		Assert.Contains("level \"+1\"", Show(GEAR + "/pop/Scroll View/Grid/item(Clone)#0"));

		// The +0 left over is weaker than the best piece: it may be sold for a fifth of its cost.
		Assert.Contains("coin \"60\"", Run("tap " + GEAR + " OnClick_Sell", "wait 0.2", "show " + GEAR + "/pop/pop_sell_weapon"));
		// The sale pays a fifth of the 300 upgrade price: 700 + 60 = 760. The close tap comes
		// before the save checks because the test expects the close to write the save.
		Run("tap " + GEAR + "/pop/pop_sell_weapon OnClick_Sell", "tap " + GEAR + " OnClick_Close");
		Assert.Equal(760, DEF.GOLD);
		Assert.Equal("1-1", (string)Saved()["gListWeaponArmor"]);
		// LitJson numbers are cast to long before they are compared.
		Assert.Equal(760, (long)Saved()["m_Gold"]);
	}

	/// <summary>
	/// With no gold, the upgrade only raises the alert; the starting bow and the added one stay at
	/// +0.
	/// </summary>
	[Fact]
	public void GearUpgradeWithoutGoldAlertsAndKeepsThePieces()
	{
		DEF_Balancing_Weapon.ListWeaponAdd(DEF_Balancing_Weapon.WEAPON.BOW, 0);
		EnterMain();

		Run("tap " + MAIN + " OnClick_Bow", "wait 0.5", "tap " + GEAR + " OnClick_Upgrade", "wait 0.5");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_LESS_GOLD), Run("show RootInit/pop_alert"));
		Assert.Equal(new[] { 0, 0 }, Gear(DEF_Balancing_Weapon.WEAPON.BOW));
	}

	/// <summary>
	/// Two pets are bought for cash, and the last one bought becomes the selected pet; tapping an
	/// owned row selects it and saves the choice.
	/// </summary>
	[Fact]
	public void PetsAreBoughtForCashAndSelected()
	{
		EnterMain();
		// 18000 cash is exactly the price of the first two pets, since the balance ends at 0.
		DEF.UseCash(18000);
		// The row prefix opens a quote; each use appends the row index, the closing quote and
		// OnClick.
		string row = "tap \"" + PET + "/pop/Scroll View/Grid/scroll_item_pet(Clone)#";

		// Tapping a locked pet's row opens the buy popup for that pet.
		Run("tap " + MAIN + " OnClick_Pet", "wait 0.5", row + "0\" OnClick", "wait 0.2");
		Assert.Contains("title \"[ffdd00]LV.1 깡치\"", Run("show " + PET + "/pop_pet_buy"));
		Run("tap " + PET + "/pop_pet_buy OnClick_Buy", row + "1\" OnClick", "tap " + PET + "/pop_pet_buy OnClick_Buy");
		// gPetOpen counts the pets bought, and gPetIndex follows the last purchase, which here is
		// index 1.
		Assert.Equal(2, DEF.gPetOpen);
		Assert.Equal(1, DEF.gPetIndex);
		Assert.Equal(0, DEF.Cash);

		// An owned pet is chosen by its row.
		Run(row + "0\" OnClick", "wait 0.2");
		// Selection alone writes the save; no close tap is needed.
		Assert.Equal(0, (int)Saved()["gPetIndex"]);
		Assert.Equal(2, (int)Saved()["gPetOpen"]);
		// Icon names count from 1, so pet index 0 shows pet_1.
		string icon = Run("show " + MAIN + "/UI_Weapon/pet");
		Assert.Contains("icon [pet_1]", icon);
		Assert.Contains("level \"2\"", icon);
	}

	/// <summary>
	/// Buying with no cash alerts, and the state stays as in a new game: no pets open and index -1.
	/// </summary>
	[Fact]
	public void PetWithoutCashAlertsAndStaysLocked()
	{
		EnterMain();
		Run("tap " + MAIN + " OnClick_Pet", "wait 0.5", "tap \"" + PET + "/pop/Scroll View/Grid/scroll_item_pet(Clone)#0\" OnClick",
			"tap " + PET + "/pop_pet_buy OnClick_Buy", "wait 0.2");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_LESS_CASH), Run("show RootInit/pop_alert"));
		Assert.Equal(0, DEF.gPetOpen);
		Assert.Equal(-1, DEF.gPetIndex);
	}

	/// <summary>
	/// Wearing and removing a ring changes the ring's value itself, and the locked second slot
	/// opens for 200 cash.
	/// </summary>
	[Fact]
	public void RingIsPutOnAndTakenOffAndASlotIsBought()
	{
		DEF_Balancing_Ring.ListRingAdd(1000);
		EnterMain();

		// Ring 1000 has grade 0 and sort 0, so its row name is "a" + 1*10000 + 1 = a10001.
		Run("tap " + SLOT + "0 OnClick", "wait 0.5", Row(RING + "/pop", "a10001"), "tap " + RING + " OnClick_SetOn", "wait 0.2");
		// Equipping into slot 0 adds 10000 to the ring value (1000 becomes 11000), and taking it
		// off restores 1000.
		Assert.Equal(11000, DEF_Balancing_Ring.GetListRing()[0]);
		Assert.Contains("icon [ring_icon_1]", Run("show " + SLOT + "0"));
		Assert.Contains("button_setoff", Run("show " + RING + "/pop"));
		Run("tap " + RING + " OnClick_SetOff", "wait 0.2");
		Assert.Equal(1000, DEF_Balancing_Ring.GetListRing()[0]);
		Assert.DoesNotContain("icon [ring_icon_1]", Run("show " + SLOT + "0"));

		// The second slot is locked: it opens for 200 cash.
		DEF.UseCash(200);
		// Tapping the second slot while it is locked opens the purchase popup, priced at 200 cash.
		Assert.Contains("cash \"200\"", Run("tap " + SLOT + "1 OnClick", "wait 0.2", "show " + RING + "/pop_open_ring_slot"));
		Run("tap " + RING + "/pop_open_ring_slot OnClick_Open", "wait 0.2");
		// DEF.Slot counts the open slots, the first included, and the count is saved at once.
		Assert.Equal(2, DEF.Slot);
		Assert.Equal(0, DEF.Cash);
		Assert.Equal(2, (int)Saved()["Slot"]);
		Assert.DoesNotContain("lock", Run("show " + SLOT + "1"));
	}

	/// <summary>
	/// Two rings of the same kind cannot be worn together; the second SetOn alerts and leaves that
	/// ring unworn.
	/// </summary>
	[Fact]
	public void SecondRingOfTheSameKindIsRefused()
	{
		DEF_Balancing_Ring.ListRingAdd(1000);
		DEF_Balancing_Ring.ListRingAdd(1100);
		// The second slot is opened before EnterMain so that the refusal comes from the duplicate
		// rule and not from a locked slot.
		DEF.Slot = 2;
		EnterMain();

		// Both rings show as a10001, so their rows are told apart by the #0 and #1 clone suffixes.
		Run("tap " + SLOT + "0 OnClick", "wait 0.5", Row(RING + "/pop", "a10001#0"), "tap " + RING + " OnClick_SetOn",
			"tap " + SLOT + "1 OnClick", "wait 0.2", Row(RING + "/pop", "a10001#1"), "tap " + RING + " OnClick_SetOn", "wait 0.2");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_DUPLICATE_RING), Run("show RootInit/pop_alert"));
		// The first ring stays worn as 11000, and the refused one keeps its plain value 1100.
		Assert.Equal(new[] { 11000, 1100 }, Rings());
	}

	/// <summary>
	/// Three rings of one kind are merged into a single ring of the same sort for 1500 gold, and
	/// the result is saved and announced in the get-ring popup.
	/// </summary>
	[Fact]
	public void ThreeRingsMakeOneForGold()
	{
		DEF_Balancing_Ring.ListRingAdd(1000);
		DEF_Balancing_Ring.ListRingAdd(1100);
		DEF_Balancing_Ring.ListRingAdd(1200);
		EnterMain();
		// 2000 gold against the 1500 shown in the confirm leaves the 500 checked below.
		DEF.UseGold(2000);
		string make = RING + "/pop/page_make_ring";

		Run("tap " + SLOT + "0 OnClick", "wait 0.5", "tap " + RING + " OnClick_Make", "wait 0.2",
			Row(make, "a10001#0"), Row(make, "a10001#1"), Row(make, "a10001#2"));
		// With three grade-0 rings chosen, the page shows a 73.0% chance for the grade_1 row.
		Assert.Contains("percent \"[FFFFFFFF]73.0%\"", Run("show " + make + "/pop_ring_percent/percent/grade_1"));
		Run("tap " + make + " OnClick_Make", "wait 0.2");
		Assert.Contains("count \"1500\"", Run("show " + make + "/pop_make_confirm"));
		Run("tap " + make + "/pop_make_confirm OnClick_OK", "wait 0.5");

		int[] rings = Rings();
		// The three source rings are consumed and replaced by exactly one ring.
		Assert.Single(rings);
		// All three were attack rings, so the new one is one too.
		Assert.Equal(0, DEF_Balancing_Ring.getSort(rings[0]));
		Assert.Equal(500, DEF.GOLD);
		// The saved ring list is a string and holds only the new ring's number.
		Assert.Equal(rings[0].ToString(), (string)Saved()["gListRing"]);
		Assert.Contains("name \"" + DEF_Balancing_Ring.getName(rings[0], 1) + "\"", Run("show " + MAIN + "/pop_get_ring/pop"));
	}

	/// <summary>
	/// Choosing only two rings and then tapping make is refused with ALERT_NEED_5RING, and neither
	/// the rings nor the gold change.
	/// </summary>
	[Fact]
	public void MakingFromTwoRingsIsRefused()
	{
		DEF_Balancing_Ring.ListRingAdd(1000);
		// 1101 has a different sort from 1000, so it lists as a10002.
		DEF_Balancing_Ring.ListRingAdd(1101);
		EnterMain();
		DEF.UseGold(2000);
		string make = RING + "/pop/page_make_ring";

		Run("tap " + SLOT + "0 OnClick", "wait 0.5", "tap " + RING + " OnClick_Make", "wait 0.2",
			Row(make, "a10001"), Row(make, "a10002"), "tap " + make + " OnClick_Make", "wait 0.2");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_NEED_5RING), Run("show RootInit/pop_alert"));
		Assert.Equal(new[] { 1000, 1101 }, Rings());
		Assert.Equal(2000, DEF.GOLD);
	}

	/// <summary>
	/// Rings chosen on the ring page and the sell page are sold together; the worn ring is absent
	/// from the sell list, and the sale survives a restart.
	/// </summary>
	[Fact]
	public void ChosenRingsAreSoldAndTheEquippedOneStays()
	{
		DEF_Balancing_Ring.ListRingAdd(11002);	// worn in slot 0: the sell list hides it
		DEF_Balancing_Ring.ListRingAdd(1000);
		DEF_Balancing_Ring.ListRingAdd(1101);
		EnterMain();
		string sell = RING + "/pop/page_sell_ring";

		// a10001 is picked on the ring page before the sell page opens, and the page then counts
		// it with a10002, which gives (2/30).
		Run("tap " + SLOT + "0 OnClick", "wait 0.5", Row(RING + "/pop", "a10001"), "tap " + RING + " OnClick_Sell", "wait 0.2", Row(sell, "a10002"));
		string page = Run("show " + sell);
		Assert.Contains("coin \"100\"", page);
		Assert.Contains("text \"(2/30)\"", page);
		// The worn ring's row does not appear on the sell page.
		Assert.DoesNotContain("a10003", page);
		Assert.Contains("count \"100\"", Run("tap " + sell + " OnClick_Sell", "show " + sell + "/pop_sell_confirm"));
		Run("tap " + sell + "/pop_sell_confirm OnClick_OK", "wait 0.2");

		// Only the worn ring remains, and the two sold rings paid 100 gold.
		Assert.Equal(new[] { 11002 }, Rings());
		Assert.Equal(100, DEF.GOLD);
		// The sale is saved: after a restart the sold rings stay gone.
		Restart(m_Data);
		// The same list and gold after Restart show that the sale was written to the save.
		Assert.Equal(new[] { 11002 }, Rings());
		Assert.Equal(100, DEF.GOLD);
	}

	/// <summary>
	/// A ring draw costs 50 cash, or it uses up the rating bonus instead; the new ring is saved,
	/// named in the popup and listed on the open ring page.
	/// </summary>
	[Fact]
	public void RingDrawCostsFiftyCashOrTheFreeBonus()
	{
		EnterMain();
		DEF.UseCash(50);

		// With the ring page open, closing the draw shows the new ring in its list.
		Run("tap " + SLOT + "0 OnClick", "wait 0.5", "tap " + MAIN + " OnClick_OpenPOPGetRing", "tap " + MAIN + "/pop_get_ring OnClick_Gatcha", "wait 0.2");
		// Each draw adds one ring, and the 50 cash is spent in full.
		int[] rings = Rings();
		Assert.Single(rings);
		Assert.Equal(0, DEF.Cash);
		Assert.Equal(rings[0].ToString(), (string)Saved()["gListRing"]);
		Assert.Contains("name \"" + DEF_Balancing_Ring.getName(rings[0], 1) + "\"", Run("show " + MAIN + "/pop_get_ring/pop"));
		Run("tap " + MAIN + "/pop_get_ring OnClick_Close", "wait 0.2");
		// After the draw popup closes, the ring page's list already shows the new ring's icon.
		Assert.Contains("icon [" + DEF_Balancing_Ring.getIconSprite(rings[0]) + "]", Show(RING + "/pop/Scroll View/Grid"));

		// The rating bonus pays for one draw.
		DEF.gBonus = "OK";
		Run("tap " + MAIN + " OnClick_OpenPOPGetRing", "tap " + MAIN + "/pop_get_ring OnClick_Gatcha", "wait 0.2");
		// The bonus draw adds a second ring without touching the cash and resets gBonus to an
		// empty string, so the bonus pays for one draw only.
		Assert.Equal(2, Rings().Length);
		Assert.Equal(0, DEF.Cash);
		Assert.Equal(string.Empty, DEF.gBonus);
	}

	/// <summary>
	/// 49 cash is one short of the 50 a draw costs; the draw alerts and nothing is spent.
	/// </summary>
	[Fact]
	public void RingDrawWithoutCashAlerts()
	{
		EnterMain();
		DEF.UseCash(49);
		Run("tap " + MAIN + " OnClick_OpenPOPGetRing", "tap " + MAIN + "/pop_get_ring OnClick_Gatcha", "wait 0.2");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_LESS_CASH), Run("show RootInit/pop_alert"));
		Assert.Empty(Rings());
		Assert.Equal(49, DEF.Cash);
	}

	/// <summary>
	/// A cash draw adds ten pieces for 100 cash. The video draw adds ten more, then refuses until
	/// its 20-minute cooldown has passed on the server clock.
	/// </summary>
	[Fact]
	public void GearDrawAddsTenForCashThenOneVideoPerCooldown()
	{
		EnterMain();
		DEF.UseCash(100);
		string pop = MAIN + "/pop_get_weapon";

		Run("tap " + MAIN + " OnClick_OpenPOPGetWeapon", "tap " + pop + " OnClick_Gatcha", "wait 0.2");
		Assert.Equal(16, GearCount());
		Assert.Equal(0, DEF.Cash);
		// Counts how many times the +2 label appears in the result grid, expecting one per drawn
		// piece.
		Assert.Equal(10, Run("show " + pop + "/pop/Grid").Split("level \"+2\"").Length - 1);

		// The video draw is free once, then waits out its cooldown, which the gear-draw icon ends.
		Run("tap " + pop + " OnClick_Video", "wait 0.2");
		Assert.Equal(26, GearCount());
		// The cooldown is 1,200,000 ms after the server time; the range allows for time that
		// elapses during the taps.
		Assert.InRange(DEF.gBonusWeaponTime - DEF.gServerTime, 1190000, 1200000);
		Run("tap " + pop + " OnClick_Video", "wait 0.2");
		// A video tap during the cooldown adds nothing.
		Assert.Equal(26, GearCount());

		DEF.HeroBestHeroMode = 3;
		// Moving the server clock forward by the full cooldown makes the next video tap pay again;
		// the wait lets frames run with the new time before the tap.
		DEF.gServerTime += 1200000;
		Run("wait 2.5", "tap " + pop + " OnClick_Video", "wait 0.2");
		Assert.Equal(36, GearCount());
	}

	/// <summary>
	/// A draw that would overflow the bag alerts with ALERT_WEAPON_OVER and keeps both the cash and
	/// the pieces.
	/// </summary>
	[Fact]
	public void GearDrawWithAFullBagAlertsAndKeepsTheCash()
	{
		// 99 added wings plus the one a new game holds make the 100 checked at the end.
		for (int i = 0; i < 99; i++) DEF_Balancing_Weapon.ListWeaponAdd(DEF_Balancing_Weapon.WEAPON.WING, 0);
		EnterMain();
		DEF.UseCash(100);
		Run("tap " + MAIN + " OnClick_OpenPOPGetWeapon", "tap " + MAIN + "/pop_get_weapon OnClick_Gatcha", "wait 0.2");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_WEAPON_OVER), Run("show RootInit/pop_alert"));
		Assert.Equal(100, DEF.Cash);
		Assert.Equal(100, Gear(DEF_Balancing_Weapon.WEAPON.WING).Length);
	}
}
