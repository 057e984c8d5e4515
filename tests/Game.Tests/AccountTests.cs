using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Ranking id, stage ranking, cloud save/load, settings, anti-cheat.
public class AccountTests : GameTest
{
	// Ids are kept on the one server of the test run: each test makes its own. Letters a-p only,
	// so no word or number the id check bans can turn up.
	static string Tag()
	{
		return new string(Guid.NewGuid().ToString("N").Substring(0, 7).Select(c => (char)('a' + Convert.ToInt32(c.ToString(), 16))).ToArray());
	}

	static string Alert(RootGlobal.TAG nTag) { return RootGlobal.GetString(nTag); }

	// A coupon needs a ranking id: with none, the settings hand over to the id popup.
	void OpenIdPopup()
	{
		Run("tap RootInit/pop_setting Open", "tap RootInit/pop_setting OnClick_Coupon", "tap RootInit/pop_ranking_id OnClick_NeedPOP_OK");
	}

	void MakeId(string nText)
	{
		Run("tap RootInit/pop_ranking_id/pop/id set_value " + nText, "tap RootInit/pop_ranking_id onChangeInput", "tap RootInit/pop_ranking_id OnClick_Make", "wait 1");
	}

	void Cloud(string nButton)
	{
		Run("tap RootInit/pop_setting Open", "tap RootInit/pop_setting " + nButton, "tap RootInit/pop_setting/pop_cloud OnClick_OK", "wait 1");
	}

	[Fact]
	public void RankingIdIsCheckedMadeAndSaved()
	{
		EnterMain();
		OpenIdPopup();
		MakeId("ab");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_RANKING_ID_SHORT), Run("show RootInit/pop_alert"));
		Assert.Equal(string.Empty, DEF.gRankingID);

		// Only letters and digits of the first ten characters are kept.
		string tTag = Tag();
		Run("tap RootInit/pop_alert OnClick_Close");
		MakeId("Id_" + tTag + "99");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_RANKING_ID_SUCCESS), Run("show RootInit/pop_alert"));
		Assert.Equal("Id" + tTag, DEF.gRankingID);

		Restart(m_Data);
		Assert.Contains("id \"Id" + tTag + "\"", Run("show RootInit/page_main/UI_Ranking"));
	}

	[Fact]
	public void StageRankingListsThePlayerBelowABetterRival()
	{
		string tRival = "Rv" + Tag(), tMe = "Me" + Tag();
		string tOther = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		try
		{
			Restart(tOther);
			DEF.HeroBestHeroMode = 900000;
			OpenIdPopup();
			MakeId(tRival);
		}
		finally { Directory.Delete(tOther, true); }

		Restart(m_Data);
		DEF.HeroBestHeroMode = 899999;
		// The rival's id is taken; with no id, the list sends the player back to the id popup.
		OpenIdPopup();
		MakeId(tRival);
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_RANKING_ID_EXIST), Run("show RootInit/pop_alert"));
		Run("show RootInit/pop_ranking_id/pop_need", "tap RootInit/pop_alert OnClick_Close", "tap RootInit/pop_ranking_id OnClick_NeedPOP_OK");
		Assert.Equal(string.Empty, DEF.gRankingID);

		MakeId(tMe);
		string tGrid = "\"RootInit/pop_ranking_list/pop/Scroll View/Grid/scroll_list_raking(Clone)#";
		Assert.Contains("id \"" + tRival + "\"", Run("show " + tGrid + "0\""));
		Assert.Contains("id \"" + tMe + "\"", Run("show " + tGrid + "1\""));
		Assert.Contains("no \"" + RootGlobal.TEXT[12].Replace("[%]", "2") + "\"", Run("show RootInit/pop_ranking_list/pop/my_ranking"));
		Assert.Equal(2, DEF.gRanking);
	}

	[Fact]
	public void CloudSaveComesBackOnTheSignedInPlayersOtherDevice()
	{
		EnterMain();
		DEF.UseCash(777);
		// Settings ask sign-in for the cloud id and show it.
		Run("tap RootInit/pop_setting Open");
		Assert.NotEqual(string.Empty, DEF.gCloudID);
		Assert.Contains("cloud_id \"" + DEF.gCloudID + "\"", Run("show RootInit/pop_setting/pop"));
		Cloud("OnClick_DataSave");
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_FINISH_SAVE), Run("show RootInit/pop_alert"));
		Run("tap RootInit/pop_alert OnClick_Close");
		Assert.True(m_Player.quit);

		// The same player on a second device: a new game there loads the save and restarts.
		string tOther = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		try
		{
			Restart(tOther);
			DEF.UseCash(5);
			Cloud("OnClick_DataLoad");
			Assert.Contains(Alert(RootGlobal.TAG.ALERT_FINISH_LOAD), Run("show RootInit/pop_alert"));
			Run("tap RootInit/pop_alert OnClick_Close");
			Assert.True(m_Player.quit);

			Restart(tOther);
			Assert.Contains("count \"777\"", Run("show RootInit/page_main/UI_Up/cash"));
			// The server gave its save away: a second load finds none.
			Cloud("OnClick_DataLoad");
			Assert.Contains(Alert(RootGlobal.TAG.ALERT_LOAD_NODATA), Run("show RootInit/pop_alert"));
		}
		finally { Directory.Delete(tOther, true); }
	}

	[Fact]
	public void SettingsSaveSoundAndAnswerFromTheDevice()
	{
		EnterMain();
		DEF.gRankingID = "St" + Tag();
		TextWriter tErr = Console.Error;
		StringWriter tLog = new StringWriter();
		Console.SetError(tLog);
		try
		{
			Run("tap RootInit/pop_setting Open", "tap RootInit/pop_setting OnClick_Sound",
				"tap RootInit/pop_setting/pop/coupon set_value free gift 1", "tap RootInit/pop_setting OnClick_Coupon",
				"tap RootInit/pop_setting OnClick_Share", "tap RootInit/pop_setting OnClick_Mail", "tap RootInit/pop_setting OnClick_Facebook");
		}
		finally { Console.SetError(tErr); }

		// The coupon goes out as typed, upper case without spaces, and is refused.
		Assert.Contains("\"FREEGIFT1\"", Run("show RootInit/pop_setting/pop/coupon"));
		Assert.Contains(Alert(RootGlobal.TAG.ALERT_FAULT_COUPON), Run("show RootInit/pop_alert"));
		Assert.Equal(0, DEF.Cash);
		Assert.Contains("currentActivity.ShareBox(", tLog.ToString());
		Assert.Contains("currentActivity.SendEmail(", tLog.ToString());
		Assert.Contains("currentActivity.GoFacebook(", tLog.ToString());

		// Closed, the settings open again; after a restart they show the saved sound flag.
		Run("tap RootInit/pop_alert OnClick_Close", "tap RootInit/pop_setting OnClick_Close", "tap RootInit/pop_setting Open");
		Assert.Contains("m_SoundIcon [ui_setting_6_1]", Run("show RootInit/pop_setting"));
		Restart(m_Data);
		Assert.Equal(0, DEF.gSound);
		Assert.Contains("[ui_setting_6_1]", Run("tap RootInit/pop_setting Open", "show RootInit/pop_setting/m_SoundIcon"));
	}

	[Fact]
	public void CurrencyChangedBehindDefOpensCheatPopupAndBlocksSaving()
	{
		try
		{
			EnterMain();
			DEF.UseGold(500);
			Run("tap RootInit/pop_setting Open", "wait 0.5", "tap RootInit/pop_setting OnClick_Sound");
			Assert.StartsWith("refused", m_Player.Command("show RootInit/pop_alert_cheat"));
			Assert.Contains("\"gSound\":0", EncryptedPlayerPrefs.GetString("gSave"));

			// What a memory editor does: the value changes, its mirror does not.
			typeof(DEF).GetField("m_Cash", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 99999L);
			Run("wait 0.5", "show RootInit/pop_alert_cheat", "tap RootInit/pop_setting OnClick_Sound");
			Assert.True(RootInit.gSaveBlock);
			Assert.Equal(1, DEF.gSound);
			Assert.Contains("\"gSound\":0", EncryptedPlayerPrefs.GetString("gSave"));
		}
		finally { MySecurity.gDetect = false; }
	}
}
