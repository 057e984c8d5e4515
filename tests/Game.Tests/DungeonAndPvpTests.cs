/*
 * Drives the hero page's mode popup through the Player's text commands and checks the mission
 * dungeon, infinite dungeon and PVP against DEF's static state and the shown UI. Each test first
 * calls OpenModes to set the best stage and ranking id, then taps a mode. Where a fight runs, the
 * test polls with Shown until a result popup appears or a loop cap runs out. The PVP match test
 * uses two data folders on the shared in-process server: the first scene makes the rival, the
 * second plays against it.
 */
using System.IO;
using Xunit;

// Mission dungeon, infinite dungeon and PVP, from the hero page's mode popup.
public class DungeonAndPvpTests : GameTest
{
	const string MODES = "RootInit/page_hero/pop_select_mode";
	const string STAGE = "RootInit/page_stage";
	const string MISSION = STAGE + "/pop_mission_dungeon";
	const string INFINITE = STAGE + "/pop_infinite_dungeon";
	const string PVP = "RootInit/page_hero/pop_pvp";

	/// <summary>
	/// Uses m_Player.Command rather than Run, because Run fails the test on a "refused" answer,
	/// while here "refused" only means the path is not on screen.
	/// </summary>
	bool Shown(string path) { return !m_Player.Command("show " + path).StartsWith("refused"); }

	// Start, the hero page and its mode popup, with the best stage the modes ask for.
	void OpenModes(long nBest, string nRankingID)
	{
		EnterMain();
		DEF.HeroBestHeroMode = nBest;
		DEF.gRankingID = nRankingID;
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1", "tap RootInit/page_hero OnClick_SelectMode", "wait 2");
	}

	/// <summary>
	/// Six hex characters of a new Guid follow the prefix, so ids from different tests are unlikely
	/// to clash on the one server.
	/// </summary>
	static string NewID(string nHead) { return nHead + System.Guid.NewGuid().ToString("N").Substring(0, 6); }

	[Fact]
	public void MissionDungeonSpendsATicketAndClearsToTheRewardBox()
	{
		OpenModes(200, "");
		DEF.gHeroOpen = 24;
		// Opens 24 heroes at level 50; the loop below taps the first six slots each round.
		for (int h = 0; h < 24; h++) DEF_Balancing_Hero.getHero(h).LEVEL = 50;
		Run("tap " + MODES + " OnClick_Mode3_MissionDungeon", "wait 1");
		// A fresh save starts with 3 of 3 tickets and the focus on level 1.
		Assert.Contains("time \"3 / 3\"", m_Player.Command("show " + MISSION + "/pop/ticket"));
		Assert.Contains("level \"1\"", m_Player.Command("show " + MISSION + "/pop/focus"));

		Run("tap " + MISSION + " OnClick_Start", "wait 0.1");
		// The start takes one ticket at once: 3 becomes 2.
		Assert.Equal(2, DEF.gMissionDungeonTicket);
		Assert.Contains("\"LV.1\"", m_Player.Command("show " + STAGE + "/pop_stage_info"));
		Run("wait 3");
		// Up to 300 rounds of half a second; Shown is checked before each round, so the loop stops
		// as soon as the clear popup opens.
		for (int i = 0; i < 300 && !Shown(STAGE + "/pop_stage_clear"); i++)
		{
			for (int k = 0; k < 6; k++) Run("tap \"" + STAGE + "/pop_stage_hero/list_hero/Grid/icon_hero_stage(Clone)#" + k + "\" OnClick");
			Run("wait 0.5");
		}
		Assert.Contains("level \"1\"", m_Player.Command("show " + STAGE + "/pop_stage_clear"));
		Assert.Equal(1, DEF.gMissionDungeonLevel);

		Run("tap " + STAGE + "/pop_stage_clear OnClick_OpenMissionReward", "wait 1");
		string box = m_Player.Command("show " + STAGE + "/pop_stage_clear/pop_stage_clear_mission_reward");
		Assert.DoesNotContain("box", box);
		// The box label is gone once opened; the reward is a weapon, a ring or 10 cash, and the
		// popup text is the failure message.
		Assert.True(box.Contains("title_weapon") || box.Contains("title_ring") || DEF.Cash == 10, box);
	}

	[Fact]
	public void MissionDungeonFocusReachesTheLastLevel()
	{
		OpenModes(200, "");
		Run("tap " + MODES + " OnClick_Mode3_MissionDungeon", "wait 1");
		DEF.gMissionDungeonLevel = 19;
		DEF.gMissionDungeonLevelFocus = 18;
		// With level 19 cleared and the focus at 18, one step right shows level 20.
		Run("tap " + MISSION + " OnClick_Level_Right", "wait 0.1");
		Assert.Contains("level \"20\"", m_Player.Command("show " + MISSION + "/pop/focus"));
	}

	[Fact]
	public void MissionDungeonWithoutTicketDoesNotStart()
	{
		OpenModes(200, "");
		DEF.gMissionDungeonTicket = 0;
		// The refill lies 1800000 ms (30 minutes) past the server time, so no ticket returns
		// during the test.
		DEF.gMissionDungeonTicketTime = DEF.gServerTime + 1800000;
		Run("tap " + MODES + " OnClick_Mode3_MissionDungeon", "wait 1", "tap " + MISSION + " OnClick_Start", "wait 1");

		Assert.True(Shown(MISSION));
		Assert.False(Shown(STAGE + "/pop_stage_info"));
		Assert.Equal(0, DEF.gMissionDungeonTicket);
		Assert.Contains("button [button_3]", m_Player.Command("show " + MISSION + "/pop/ticket"));
	}

	[Fact]
	public void InfiniteRunPaysArtifactPoints()
	{
		// Best stage 100 opens the infinite dungeon, where 99 is refused; two open heroes match
		// the "2 / 2" count below.
		OpenModes(100, "");
		DEF.gHeroOpen = 2;
		Run("tap " + MODES + " OnClick_Mode2_InfinitDungeon", "wait 1");
		Assert.Contains("energy \"3000\"", m_Player.Command("show " + INFINITE));
		Run("tap " + INFINITE + "/pop_infinite_first OnClick_OK", "wait 1");

		// A row's first tap focuses the hero, the second sets it in the next place.
		string row = "\"" + INFINITE + "/pop_infinite_change/pop/Scroll View/Grid/scroll_item_infinite_starting(Clone)#";
		Run("tap " + row + "1\" OnClick", "tap " + row + "1\" OnClick", "tap " + row + "0\" OnClick", "tap " + row + "0\" OnClick");
		Assert.Contains("count \"2 / 2\"", m_Player.Command("show " + INFINITE + "/pop_infinite_change/pop"));
		Run("tap " + INFINITE + "/pop_infinite_change OnClick_OK", "wait 2");

		for (int i = 0; i < 400 && !Shown(INFINITE + "/pop_infinite_result"); i++) Run("wait 0.5");
		string result = m_Player.Command("show " + INFINITE + "/pop_infinite_result");
		// The points paid equal DEF.ARTIFACT, shown as points and as metres, and the same count is
		// added to gInfiniteIngTotal.
		Assert.True(DEF.ARTIFACT > 0, result);
		Assert.Contains("point \"" + DEF.ARTIFACT + "\"", result);
		Assert.Contains("move \"" + DEF.ARTIFACT + "m\"", result);
		Assert.Equal((int)DEF.ARTIFACT, DEF.gInfiniteIngTotal);
	}

	[Fact]
	public void InfiniteDungeonIsLockedBelowStage100()
	{
		OpenModes(99, "");
		Run("tap " + MODES + " OnClick_Mode2_InfinitDungeon", "wait 1");

		Assert.True(Shown(MODES));
		Assert.False(Shown(STAGE));
		Assert.Contains(RootGlobal.GetString(RootGlobal.TAG.ALERT_INFINITE_LOCK_100STAGE), m_Player.Command("show"));
	}

	[Fact]
	public void PvpMatchAgainstTheStoredOpponentPostsPointsAndRanks()
	{
		// The opponent: another player uploads its team on opening the mode popup.
		string rival = NewID("rv");
		OpenModes(50, rival);
		// A second folder beside m_Data, deleted in finally, since Dispose removes only m_Data.
		string mine = m_Data + "-me";
		try
		{
			// As in Restart, a new start gives m_Player a new scene, so later commands play as
			// "me".
			UnityEngine.Player.Start(mine);
			string me = NewID("me");
			OpenModes(50, me);
			DEF.gOtherID = rival;
			// The popup asks the server time first, behind the loading popup.
			Run("tap " + MODES + " OnClick_Mode4_PVP", "wait 3");
			string pvp = m_Player.Command("show " + PVP);
			Assert.True(pvp.Contains("otherID \"" + rival + "\""), pvp);

			Run("tap " + PVP + " OnClick_StartPVP", "wait 1");
			// A match costs one hero ticket: 10 becomes 9.
			Assert.Equal(9, DEF.gHeroTicket);
			// The clock counts down from three minutes.
			Run("wait 5");
			Assert.Matches("time \"02:5\\d\"", m_Player.Command("show RootInit/page_pvp/UI_Up"));

			// Each side's arrows hitting the other's units fill its skill meter; the teams are
			// alike, so either side may break through first.
			long mp = 0, mpOther = 0;
			// Up to 200 one-second waits, keeping the highest meter each side showed at any read.
			for (int i = 0; i < 200 && !Shown("RootInit/page_pvp/pop_pvp_game_over"); i++)
			{
				Run("wait 1");
				mp = System.Math.Max(mp, page_pvp.HERO_MP);
				mpOther = System.Math.Max(mpOther, page_pvp.HERO_MP_OTHER);
			}
			Assert.True(mp > 0 && mpOther > 0);
			// A match that no side wins in its three minutes ends "Time Over", as a loss.
			bool timeOver = Shown("RootInit/page_pvp/pop_pvp_game_over/time_over");
			Assert.True(timeOver || Shown("RootInit/page_pvp/pop_pvp_game_over/game_over"));
			// (Shots still in flight take more and reopen the popup; they land within the first seconds.)
			Run("wait 3", "tap RootInit/page_pvp/pop_pvp_game_over OnClick_GetResult", "wait 1");
			string result = m_Player.Command("show RootInit/page_pvp/pop_pvp_game_over/pop_result");
			bool won = result.Contains("[ffdd00]WIN");
			// A win needs the rival's HP at or below 0; a loss needs own HP at or below 0 or the
			// time over, plus the LOSE text.
			Assert.True(won ? DEF_Balancing.HERO_HP_OTHER <= 0 : (DEF_Balancing.HERO_HP <= 0 || timeOver) && result.Contains("[ff0000]LOSE"), result);

			// Back on the PVP popup, the ranking lists both players with the posted result.
			Run("tap RootInit/page_pvp/pop_pvp_game_over OnClick_GoMain", "wait 3", "tap " + PVP + " OnClick_PVPRanking", "wait 1");
			string ranking = m_Player.Command("show " + PVP + "/pop_ranking_pvp");
			Assert.Contains("id \"" + rival + "\"", ranking);
			// A win posts 110 points and a loss 100, followed by this match's win and lose counts.
			Assert.Matches("id \"" + me + "\"\\s+point \"" + (won ? 110 : 100) + "\"\\s+win \"" + (won ? 1 : 0) + "\"\\s+lose \"" + (won ? 0 : 1) + "\"", ranking);

			// My own line shows my team.
			int row = System.Text.RegularExpressions.Regex.Matches(ranking.Substring(0, ranking.IndexOf("id \"" + me + "\"")), "\\bid \"").Count;
			Run("tap \"" + PVP + "/pop_ranking_pvp/Scroll View/Grid/scroll_ranking_pvp(Clone)#" + row + "\" OnClick_Button");
			Assert.Contains("name \"" + (row + 1) + "위 " + me + "\"", m_Player.Command("show " + PVP + "/pop_ranking_pvp"));
		}
		finally
		{
			Directory.Delete(mine, true);
		}
	}

	[Fact]
	public void PvpStartsAgainAfterANetworkError()
	{
		OpenModes(50, NewID("ne"));
		Run("tap " + MODES + " OnClick_Mode4_PVP", "wait 3");
		string server = System.Environment.GetEnvironmentVariable("GAME_SERVER");
		// No server answers on port 1.
		System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
		Run("tap " + PVP + " OnClick_StartPVP", "wait 1");
		Assert.True(Shown(PVP + "/pop_retry"));
		// The failed start keeps the ticket at 10 and shows the retry popup.
		Assert.Equal(10, DEF.gHeroTicket);

		// The real server address is restored before the retry, so the second start reaches it and
		// takes a ticket.
		System.Environment.SetEnvironmentVariable("GAME_SERVER", server);
		Run("tap " + PVP + " OnClick_Retry", "wait 3", "tap " + PVP + " OnClick_StartPVP", "wait 1");
		Assert.Equal(9, DEF.gHeroTicket);
	}

	[Fact]
	public void PvpWithoutRankingIdAsksForOne()
	{
		OpenModes(50, "");
		Run("tap " + MODES + " OnClick_Mode4_PVP", "wait 1");

		// Without an id the PVP popup stays closed; the main page and the id popup show instead.
		Assert.False(Shown(PVP));
		Assert.True(Shown("RootInit/page_main"));
		Assert.True(Shown("RootInit/pop_ranking_id"));
	}
}
