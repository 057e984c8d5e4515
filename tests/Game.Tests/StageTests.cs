using Xunit;

// The stage battle, auto battle and boosts, from the hero page's mode popup.
// The hits come from the engine stand-in's trigger pass, on the start's own scene data.
public class StageTests : GameTest
{
	const string SELECT = "RootInit/page_stage/pop_stage_select";
	const string CLEAR = "RootInit/page_stage/pop_stage_clear";
	const string FAIL = "RootInit/page_stage/pop_stage_fail";
	const string ALERT = "RootInit/pop_alert";

	bool Shown(string path) { return !m_Player.Command("show " + path).StartsWith("refused"); }

	// main → hero page → mode popup → "best stage" mode: the stage select popup.
	void OpenStageSelect()
	{
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1", "tap RootInit/page_hero OnClick_SelectMode", "wait 2",
			"tap RootInit/page_hero/pop_select_mode OnClick_Mode1_BestStage", "wait 1");
	}

	[Fact]
	public void StageBattleFellsTheCastleAndPaysTheFirstClear()
	{
		EnterMain();
		OpenStageSelect();
		Assert.Contains("reward_gold \"2,000\"", Run("show " + SELECT + "/pop/button_start"));
		// Best stage 1 opens the first-time popup over the battle.
		Run("tap " + SELECT + " OnClick_Start", "wait 2", "tap RootInit/page_stage OnClick_Close_ModeFirstPOP");
		Assert.Contains("stage \"1\"", Run("show RootInit/page_stage/UI_Up"));

		// The archer's hits fill the summon energy; hero 1 is summoned whenever it suffices, walks
		// to the castle and its shots take the castle down. The skill fires once the meter is full.
		long gold0 = DEF.GOLD;
		for (int i = 0; i < 200 && !Shown(CLEAR); i++)
			Run("wait 0.5", "tap \"RootInit/page_stage/pop_stage_hero/list_hero/Grid/icon_hero_stage(Clone)#0\" OnClick",
				"tap RootInit/page_stage OnClick_Skill");
		Assert.True(Shown(CLEAR));
		Assert.False(Shown(FAIL));
		Assert.True(page_stage.gHeroTeamGoal);
		Assert.True(page_stage.REMOVE_COUNT > 0);
		Assert.True(DEF.EXP > 0);
		Assert.True(DEF.GOLD > gold0);
		Assert.True(DEF.MISSION((int)EN_MISSION.SKILL) > 0);
		Assert.Equal(2, DEF.HeroBestHeroMode);
		string first = Run("show " + CLEAR + "/button_first");
		Assert.Contains("cash \"100\"", first);
		Assert.Contains("gold \"2000\"", first);

		long cash = DEF.Cash, gold = DEF.GOLD;
		Run("tap " + CLEAR + " OnClick_FirstClear");
		Assert.Equal(cash + 100, DEF.Cash);
		Assert.Equal(gold + 2000, DEF.GOLD);
	}

	[Fact]
	public void Hero15StopFollowsItsOwnStars()
	{
		// At two stars its stop chance doubles to 80%; at five the stop lasts twice as long (4, not 2).
		DEF_Balancing_Hero.getHero(14).STAR = 0;
		DEF_Balancing_Hero.getHero(15).STAR = 5;
		int nStops = 0;
		for (int i = 0; i < 200; i++)
		{
			int nStop = DEF_Balancing.EffectStop_AfterAttack(15, 0);
			if (nStop != 0) { Assert.Equal(4, nStop); nStops++; }
		}
		Assert.InRange(nStops, 120, 200);
	}

	[Fact]
	public void EmptyLineupCannotStartAStage()
	{
		EnterMain();
		DEF.gHeroStartingList[0] = -1;
		OpenStageSelect();
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_READY_HERO), Run("show " + ALERT));
		Assert.True(Shown("RootInit/page_hero/pop_select_mode"));
		Assert.False(Shown("RootInit/page_stage"));
	}

	[Fact]
	public void AutoBattleReplaysTheStageUntilTicketsRunOut()
	{
		EnterMain();
		// Stage 300 was cleared; its monsters overpower a lone archer.
		DEF.HeroBestHeroMode = 301;
		DEF.HeroFocusHeroMode = 300;
		OpenStageSelect();
		Run("tap " + SELECT + " OnClick_AutoStart", "tap " + SELECT + " OnClick_StartAuto_Free",
			"tap " + SELECT + "/pop_confirm_video OnClick_JustStart");
		Assert.Equal(50, DEF.gAutoTicket);

		for (int round = 1; round <= 2; round++)
		{
			for (int i = 0; i < 120 && !Shown(FAIL); i++) Run("wait 0.5");
			Assert.True(Shown(FAIL));
			Assert.Equal(0, DEF_Balancing.HERO_HP);
			Assert.Equal(50 - round, DEF.gAutoTicket);
			Assert.Contains("count \"" + round + " / 50\"", Run("show " + FAIL + "/button_auto"));
			// The retry countdown replays the stage by itself.
			Run("wait 3");
			Assert.False(Shown(FAIL));
			Assert.Contains("Auto \"" + (round + 1) + " / 50\"", Run("show RootInit/page_stage/UI_Up"));
		}
	}

	[Fact]
	public void Auto500NeedsTenFinishedAutoRuns()
	{
		EnterMain();
		DEF.HeroBestHeroMode = 301;
		DEF.HeroFocusHeroMode = 300;
		OpenStageSelect();
		Run("tap " + SELECT + " OnClick_AutoStart", "tap " + SELECT + " OnClick_Free500");
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_500AUTO), Run("show " + ALERT));
		Assert.Equal(0, DEF.gAutoTicket);
		Assert.True(Shown(SELECT));
	}

	[Fact]
	public void BoostsBoughtWithCashOrAVideo()
	{
		EnterMain();
		DEF.UseCash(500);
		OpenStageSelect();
		Run("tap " + SELECT + " OnClick_OpenSkill_2", "tap " + SELECT + "/pop_skill OnClick_Small", "wait 0.1",
			"tap " + SELECT + "/pop_skill/pop_skill_confirm OnClick_Cash", "wait 0.1");
		Assert.Equal(400, DEF.Cash);
		Assert.InRange(DEF.gSkill_2_Gold - DEF.gServerTime, 10790000L, 10800000L);
		Assert.Contains("m_UIMainTime[1] \"02:59:5", Run("show " + SELECT + "/pop_skill"));

		// No ad is ready: the video reward is granted at once, then the button waits 30 minutes.
		long end = DEF.gSkill_2_Gold;
		Run("tap " + SELECT + "/pop_skill OnClick_Video", "wait 0.1");
		Assert.Equal(end + 1800000L, DEF.gSkill_2_Gold);
		Assert.True(DEF.gSkill_2_Video_Gold > DEF.gServerTime);
		Run("tap " + SELECT + "/pop_skill OnClick_Video", "wait 0.1");
		Assert.Equal(end + 1800000L, DEF.gSkill_2_Gold);
	}

	[Fact]
	public void BigBoostWithoutEnoughCashIsRefused()
	{
		EnterMain();
		DEF.UseCash(500);
		OpenStageSelect();
		Run("tap " + SELECT + " OnClick_OpenSkill_1", "tap " + SELECT + "/pop_skill OnClick_Big", "wait 0.1",
			"tap " + SELECT + "/pop_skill/pop_skill_confirm OnClick_Cash");
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH), Run("show " + ALERT));
		Assert.Equal(500, DEF.Cash);
		Assert.Equal(0, DEF.gSkill_1_Weapon);
	}
}
