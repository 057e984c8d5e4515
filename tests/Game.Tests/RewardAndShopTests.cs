/*
 * Walks stat points, daily missions, the bonus popup, armour-set rewards, the gift box, the shop
 * and event packs from a fresh start. Each test arranges DEF fields directly, then taps and checks
 * DEF, the billing code the taps leave in MyIAP, and the show output. Taps on in-game rewards pay
 * immediately. A purchase tap only sets MyIAP.gBuyCode and grants nothing by itself.
 */
using Xunit;

// Stat points, daily missions, bonus gold, armour-set rewards, gift box, shop and
// event packs, each driven from the start through the Player.
public class RewardAndShopTests : GameTest
{
	const string HERO_INFO = "RootInit/page_main/pop_hero_info";
	const string MISSION = "RootInit/page_main/pop_mission_list";
	const string RUBY_VIP = "RootInit/page_shop/ruby/pop_ruby_package";
	const string GOLD_VIP = "RootInit/page_shop/gold/pop_gold_package";
	/// <summary>
	/// The first row of the armour-set list, with its reward child read at /reward.
	/// </summary>
	const string ARMOR_ROW = "RootInit/pop_armor_list/Scroll View/Grid/scroll_item_armor_list(Clone)#0";

	string Show(string path) { return m_Player.Command("show \"" + path + "\""); }

	/// <summary>
	/// One stat point goes into stat 2 through the confirm. With no points left, tapping another
	/// stat row does not open the confirm.
	/// </summary>
	[Fact]
	public void StatPointMovesIntoTheStatOnlyWhileOneIsLeft()
	{
		EnterMain();
		DEF.LevelPoint = 1;
		Run("tap RootInit/page_main OnClick_OpenHeroInfo", "wait 1",
			"tap \"" + HERO_INFO + "/Grid/title(Clone)#2\" OnClick", "wait 1",
			"tap " + HERO_INFO + " OnClick_Confirm_OK", "wait 1");

		// STATE(2) rises from 0 to 1, and the point count falls to 0, both in DEF and on the page.
		Assert.Equal(1, DEF.STATE(2));
		Assert.Equal(0, DEF.LevelPoint);
		Assert.Contains("value \"1\"", Show(HERO_INFO + "/Grid/title(Clone)#2"));
		Assert.Contains("point \"0\"", Show(HERO_INFO));

		// With no point left the row does not open the confirm.
		Run("tap \"" + HERO_INFO + "/Grid/title(Clone)#3\" OnClick", "wait 1");
		// The tests read the "is not active" reply from show as the node being hidden.
		Assert.Contains("is not active", Show(HERO_INFO + "/pop_hero_info_confirm"));
		Assert.Equal(0, DEF.STATE(3));
	}

	/// <summary>
	/// A mission pays once per level, and the goal rises with each level: 2, then 4.
	/// </summary>
	[Fact]
	public void MissionRewardIsPaidOncePerLevel()
	{
		EnterMain();
		for (int i = 0; i < 2; i++) DEF.MISSION_DO(4); // two gear draws, the goal of level 1
		string row = MISSION + "/pop/Scroll View/Grid/scroll_mission(Clone)#4";
		Run("tap " + MISSION + " OnClick_Open", "wait 1");
		Assert.Contains("count \"2 / 2\"", Show(row));
		Assert.Contains("reward", Show(row));

		// Claiming twice pays 20 cash only once and moves the mission to level 2.
		Run("tap \"" + row + "\" OnClick_Reward", "wait 1", "tap \"" + row + "\" OnClick_Reward", "wait 1");
		Assert.Equal(20L, DEF.Cash);
		Assert.Equal(2, DEF.MISSION_LEVEL(4));
		Assert.Contains("count \"2 / 4\"", Show(row));
		Assert.Contains("cash \"20\"", Show(MISSION + "/pop/pop_mission_reward"));

		// Closed and reopened, the list shows new progress, and its claim pays the next level.
		Run("tap " + MISSION + " OnClick_Close");
		for (int i = 0; i < 2; i++) DEF.MISSION_DO(4);
		Run("tap " + MISSION + " OnClick_Open", "wait 1");
		Assert.Contains("count \"4 / 4\"", Show(row));
		// The level-2 claim pays 40 more, bringing the cash to 60 and the mission to level 3.
		Run("tap \"" + row + "\" OnClick_Reward", "wait 1");
		Assert.Equal(60L, DEF.Cash);
		Assert.Equal(3, DEF.MISSION_LEVEL(4));
	}

	[Fact]
	public void BonusGoldIsDoubledByTheVideoAndThenCoolsDown()
	{
		EnterMain();
		// The coin value is taken before the taps so that the doubled amount can be checked
		// exactly.
		long coin = DEF_Balancing.CoinBounceVideo();
		Run("tap RootInit/page_main/UI_Icon_Bonus OnClick_Open", "wait 1",
			"tap RootInit/pop_bonus OnClick_Video", "wait 1");
		Assert.Contains("gold \"" + (coin * 2) + "\"", Show("RootInit/pop_bonus/result"));
		Run("tap RootInit/pop_bonus OnClick_Double_OK", "wait 1");

		Assert.Equal(coin * 2, DEF.GOLD);
		// After the doubled payout, gBonusTime lies ahead of the server time, and the icon tap
		// does nothing until that time is reached.
		Assert.True(DEF.gBonusTime > DEF.gServerTime);
		// While the cooldown runs the icon does not open the popup.
		Run("tap RootInit/page_main/UI_Icon_Bonus OnClick_Open", "wait 1");
		Assert.Contains("is not active", Show("RootInit/pop_bonus"));
		Assert.Equal(coin * 2, DEF.GOLD);
	}

	/// <summary>
	/// The first armour-set row pays 100 cash once; a second tap pays nothing, and the row shows
	/// finished with its reward hidden.
	/// </summary>
	[Fact]
	public void ArmourSetRewardIsPaidOnce()
	{
		EnterMain();
		Run("tap RootInit/pop_armor_list Open", "wait 1");
		Assert.Contains("cash \"100\"", Show(ARMOR_ROW + "/reward"));

		Run("tap \"" + ARMOR_ROW + "\" OnClick_GetReward", "wait 1", "tap \"" + ARMOR_ROW + "\" OnClick_GetReward", "wait 1");
		Assert.Equal(100L, DEF.Cash);
		Assert.Equal(1, DEF.ARMOR_MISSION(0));
		Assert.Contains("finish", Show(ARMOR_ROW));
		Assert.Contains("is not active", Show(ARMOR_ROW + "/reward"));
	}

	[Fact]
	public void GiftBoxNeedsARankingIdThenShowsTheServersEmptyList()
	{
		EnterMain();
		Run("tap RootInit/pop_gift Open", "wait 1");
		// With no ranking id, opening the gift box shows the ranking-id popup instead.
		Assert.Contains("pop_need", Show("RootInit/pop_ranking_id"));

		DEF.gRankingID = "giftuser";
		// A gift string is set before opening so that the opening can be seen to replace it with
		// the server's empty list.
		DEF.gGiftList = "x@1#cash#10#old";
		Run("tap RootInit/pop_gift Open", "wait 1");
		Assert.Equal(string.Empty, DEF.gGiftList);
		string pop = Show("RootInit/pop_gift/pop");
		// The popup shows the empty state, with neither a list nor a network error.
		Assert.Contains("empty", pop);
		Assert.DoesNotContain("Scroll View", pop);
		Assert.DoesNotContain("network", pop);
	}

	/// <summary>
	/// Rewards from the video and the gold exchange are paid, while a purchase tap only sets the
	/// billing code.
	/// </summary>
	[Fact]
	public void ShopPaysVideoAndExchangeButNotAnUnpaidPurchase()
	{
		EnterMain();
		// The video pays 300 cash and starts the gVideoCashTime cooldown.
		Run("tap RootInit/page_shop OpenRuby", "wait 1", "tap RootInit/page_shop OnClick_ShowVideoRuby", "wait 1");
		Assert.Equal(300L, DEF.Cash);
		Assert.True(DEF.gVideoCashTime > DEF.gServerTime);
		Assert.Contains("ruby \"300\"", Show("RootInit/page_shop/pop_result"));

		Run("tap RootInit/page_shop OnClick_Buy_3000", "wait 1");
		// The tap reaches billing with this code, and no cash arrives without a payment.
		Assert.Equal("robin_3000_won", MyIAP.gBuyCode);
		Assert.Equal(300L, DEF.Cash);

		// The small exchange costs 2000 cash: refused with 300, paid once there is enough.
		Run("tap RootInit/page_shop OpenGold", "wait 1",
			"tap RootInit/page_shop OnClick_ButtonBuyCoinBy1000Cash", "tap RootInit/page_shop OnClick_GoldBuyFinal", "wait 1");
		Assert.Equal(300L, DEF.Cash);
		Assert.Equal(0L, DEF.GOLD);
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH), Show("RootInit/pop_alert"));
		// 300 + 2000 = 2300 cash; the exchange takes 2000, leaving 300, and pays twice
		// Coin1000Cash in gold.
		DEF.UseCash(2000);
		Run("tap RootInit/page_shop OnClick_ButtonBuyCoinBy1000Cash", "tap RootInit/page_shop OnClick_GoldBuyFinal", "wait 1");
		Assert.Equal(300L, DEF.Cash);
		Assert.Equal(DEF_Balancing.Coin1000Cash() * 2, DEF.GOLD);

		// The VIP packs' daily rewards: not paid unbought; bought on an earlier day, once a day.
		long gold = DEF.GOLD;
		// A pack that was never bought refuses its daily reward.
		Assert.StartsWith("refused", m_Player.Command("tap " + GOLD_VIP + " OnClick_Reward"));
		// Both packs are marked as bought one day before the base time, so today's reward is due.
		DEF.g3000VIPRuby = DEF.g3000VIPGold = DEF.gServerTimeBase - 24 * 60 * 60 * 1000L;
		Run("wait 0.1", "tap " + GOLD_VIP + " OnClick_Reward", "wait 0.1", "tap RootInit/page_shop OpenRuby", "wait 1", "tap " + RUBY_VIP + " OnClick_Reward", "wait 0.1");
		// The gold pack pays 20 times the video coin value, and the ruby pack adds 1000 cash to
		// the 300 already held.
		Assert.Equal(gold + DEF_Balancing.CoinBounceVideo() * 20, DEF.GOLD);
		Assert.Equal(1300L, DEF.Cash);
		// A second claim on the same day is refused for both packs.
		Assert.StartsWith("refused", m_Player.Command("tap " + RUBY_VIP + " OnClick_Reward"));
		Run("tap RootInit/page_shop OpenGold", "wait 1");
		Assert.StartsWith("refused", m_Player.Command("tap " + GOLD_VIP + " OnClick_Reward"));
		Assert.Equal(1300L, DEF.Cash);
		Assert.Equal(gold + DEF_Balancing.CoinBounceVideo() * 20, DEF.GOLD);
	}

	/// <summary>
	/// Event pack taps reach billing but grant nothing unpaid; once all other open heroes are
	/// owned, the hero pack refuses to open.
	/// </summary>
	[Fact]
	public void EventPacksReachBillingAndGrantNothingUnpaid()
	{
		EnterMain();
		Run("tap RootInit/page_main/UI_Icon_Event OnClick_Open", "wait 1", "tap RootInit/pop_event_gift OnClick_Event2", "wait 1");
		Assert.Equal("event_gift_3", MyIAP.gBuyCode);
		Assert.Equal(0, DEF.gEventGift2);
		Assert.Equal(0L, DEF.GOLD);

		// Four heroes are open, so the hero pack has others to choose from besides hero 0.
		DEF.gHeroOpen = 4;
		Run("tap RootInit/pop_event_hero Open", "wait 1", "tap RootInit/pop_event_hero OnClick_Buy", "wait 1");
		Assert.Equal("event_hero", MyIAP.gBuyCode);
		Assert.Equal(0, DEF_Balancing_Hero.getHero(DEF.gEventHero2).STAR);
		Assert.Equal(0L, DEF.Cash);
		Assert.Equal(0, DEF.gEventHeroCount);

		// Once the other open heroes are owned the pack cannot fill its three slots.
		for (int i = 1; i < 4; i++) DEF_Balancing_Hero.getHero(i).STAR = 1;
		Run("tap RootInit/pop_event_hero Open", "wait 1");
		// The popup stays hidden, and the ALERT_NO_EVENT_HERO alert explains why.
		Assert.Contains("is not active", Show("RootInit/pop_event_hero"));
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_EVENT_HERO), Show("RootInit/pop_alert"));
	}
}
