/*
 * Drives the game through text commands ("wait", "tap", "key", "show") sent to a player, then
 * checks the shared DEF state and which pages are active. Each test sets DEF values first, moves
 * past the title, and asserts on DEF or on the text dump of a page. The exit tests read backups
 * from a private static field of GameServer and poll it, since the backup finishes after the quit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

// The title, the main page, the back key and exit, the main page's stage
// button and the bag page, each from the start.
public class StartTests : GameTest
{
	bool Active(string path)
	{
		// Any reply to "show" that does not begin with "refused" counts as an active object.
		return !m_Player.Command("show " + path).StartsWith("refused");
	}

	// What the game server stand-in keeps of the background backups, by "cloud/rank/day".
	static Dictionary<string, string> Backups()
	{
		// The field is static, so it is read with a null instance; if the field is renamed,
		// GetField returns null and this line throws.
		return (Dictionary<string, string>)typeof(GameServer).GetField("m_Backups", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	[Fact]
	public void TitleShowsVersionSetsServerTimeAndLoadsTheSave()
	{
		// Passing the difference from the current gold sets gold to exactly 1234; for example,
		// with 200 gold this calls UseGold(1034).
		DEF.UseGold(1234 - DEF.GOLD);
		DEF.SAVE();
		// Zeroing it makes the range check below prove that the title set the time, not an earlier
		// test.
		DEF.gServerTime = 0;
		// A restart on the same data folder: the title loads what the last run saved.
		UnityEngine.Player.Start(m_Data);
		Assert.Equal(1234, DEF.GOLD);

		Assert.Contains("version \"ver 1.0.0\"", Run("wait 2", "show RootInit/page_intro"));
		long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		// The server time must fall within one minute either side of the test's own clock.
		Assert.InRange(DEF.gServerTime, now - 60000, now + 60000);
	}

	[Fact]
	public void DeviceWithoutPhoneNumberUsesTheDeviceId()
	{
		// The info fields are separated by "/", and the phone field is "-", so TEL falls back to
		// the device id.
		Run("wait 2", "tap MyLicense SetDeviceInfo 14/-/1/1.0.0/-/-/com.example.game", "wait 1");
		Assert.Equal(UnityEngine.SystemInfo.deviceUniqueIdentifier, DEF.gInfo_TEL);
	}

	[Fact]
	public void TouchOpensTheMainPageWithDefLabels()
	{
		DEF.EXP = 120;	// level 2 with 70 of 100
		DEF.UseGold(500 - DEF.GOLD);
		DEF.UseCash(30 - DEF.Cash);
		DEF.UseArtifact(7 - DEF.ARTIFACT);
		EnterMain();

		Assert.False(Active("RootInit/page_intro"));
		string up = Run("show RootInit/page_main/UI_Up");
		Assert.Contains("level \"LV.2\"", up);
		Assert.Contains("exp \"70/100\"", up);
		Assert.Contains("gold\n    count \"500\"", up);
		Assert.Contains("cash\n    count \"30\"", up);
		Assert.Contains("soul\n    count \"7\"", up);
	}

	[Fact]
	public void TouchBeforeFiftyStepsIsIgnored()
	{
		// A tap after only half a second comes too early and leaves the title up.
		Run("wait 0.5", "tap RootInit/page_intro OnClick_Touch", "wait 1");
		Assert.True(Active("RootInit/page_intro"));
		Assert.False(Active("RootInit/page_main"));
	}

	[Fact]
	public void BackKeyOpensExitPopupAndExitBacksUpAndQuits()
	{
		EnterMain();
		UnityEngine.GameObject finish = UnityEngine.GameObject.Find("RootInit").GetComponent<RootInit>().m_POPFinish.gameObject;
		Assert.False(finish.activeInHierarchy);
		Run("key Escape", "wait 0.2");
		Assert.True(finish.activeInHierarchy);
		Run("tap RootInit OnClick_CloseFinishPOP");
		Assert.False(finish.activeInHierarchy);

		DEF.gRankingID = "j1tester";
		Run("key Escape", "wait 0.2", "tap RootInit OnClick_Exit");
		Assert.True(m_Player.quit);
		// Polls up to 50 times at 100 ms, about five seconds, for a key under this ranking id.
		for (int i = 0; i < 50 && !Backups().Keys.Any(k => k.StartsWith("/j1tester/")); i++) Thread.Sleep(100);
		// The stored backup must equal the current save data and contain the ranking id.
		Assert.Contains(Backups(), kv => kv.Key.StartsWith("/j1tester/") && kv.Value == DEF.gSaveData && kv.Value.Contains("j1tester"));
	}

	[Fact]
	public void ExitWithoutAnyIdQuitsWithoutBackup()
	{
		Run("wait 2");
		// The save data must still be empty after exit, so exit neither rebuilt nor filled it.
		DEF.gSaveData = string.Empty;
		Run("tap RootInit OnClick_Exit");
		Assert.True(m_Player.quit);
		Assert.Equal(string.Empty, DEF.gSaveData);
	}

	[Fact]
	public void MainStageButtonStartsTheStageAtTheBest()
	{
		DEF.HeroBestHeroMode = 5;
		EnterMain();
		// Set beforehand so the test can show that opening the stage clears the flag.
		page_main.NEW_WEAPON[0] = true;
		Run("tap RootInit/page_main OnClick_OpenStage", "wait 1");

		Assert.False(Active("RootInit/page_main"));
		Assert.False(page_main.NEW_WEAPON[0]);
		string select = Run("show RootInit/page_stage/pop_stage_select/pop/stage");
		// A HeroBestHeroMode of 5 shows as best "4" on the select popup.
		Assert.Contains("best \"4\"", select);
	}

	[Fact]
	public void BagPageOpensAndCloses()
	{
		EnterMain();
		Assert.False(Active("RootInit/page_bag"));
		Run("tap RootInit/page_main OnClick_Bag");
		Assert.True(Active("RootInit/page_bag"));
		Run("tap RootInit/page_bag OnClick_Close");
		Assert.False(Active("RootInit/page_bag"));
	}
}
