/*
 * Tests DEF's save and load round trip, the save block and the memory-cheat check. Each test uses
 * its own temp data folder and starts a scene on it with Player.Start. RootInit.gSaveBlock and
 * MySecurity.gDetect are static, so StartFresh clears them after each start and Dispose clears
 * them again. Dispose also deletes the folder.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DefSaveTests : IDisposable
	{
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "def-save-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			RootInit.gSaveBlock = false;
			MySecurity.gDetect = false;
			if (Directory.Exists(m_Dir))
				Directory.Delete(m_Dir, true);
		}

		/// <summary>
		/// A second call on the same folder acts as a restart: the state asserted after it has to
		/// come back from disk.
		/// </summary>
		private void StartFresh()
		{
			Player.Start(m_Dir);
			RootInit.gSaveBlock = false;
			MySecurity.gDetect = false;
		}

		[Fact]
		public void SavedStateComesBackAfterRestart()
		{
			StartFresh();
			DEF.UseCash(1234);
			DEF.UseGold(56789);
			DEF.UseDiamond(17);
			DEF.UseArtifact(42);
			DEF_Balancing_Hero.getHero(3, false).LEVEL = 7;
			DEF_Balancing_Hero.getHero(3, false).STAR = 2;
			DEF_Balancing_Weapon.ListWeaponAdd(DEF_Balancing_Weapon.WEAPON.BOW, 5);
			DEF_Balancing_Ring.ListRingAdd(2305);
			DEF.gSkill_2_Gold = 987654321012L;
			DEF.SAVE();
			DEF.SAVE_NOW();

			// A new scene on the same data folder loads from disk in RootInit.Awake.
			StartFresh();

			Assert.Equal(1234, DEF.Cash);
			Assert.Equal(56789, DEF.GOLD);
			Assert.Equal(17, DEF.Diamond);
			Assert.Equal(42, DEF.ARTIFACT);
			Assert.Equal(7, DEF_Balancing_Hero.getHero(3, false).LEVEL);
			Assert.Equal(2, DEF_Balancing_Hero.getHero(3, false).STAR);
			Assert.Equal(new[] { 5, 0, -1 }, DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0..3]);
			Assert.Contains(2305, DEF_Balancing_Ring.GetListRing());
			// 987654321012 is past the int range, so this checks that the save keeps the full
			// long.
			Assert.Equal(987654321012L, DEF.gSkill_2_Gold);
			// After loading, every value matches its mirror, so no cheat is reported.
			Assert.False(MySecurity.CheckMemoryCheat());
		}

		[Fact]
		public void SaveStoresNothingWhileBlocked()
		{
			StartFresh();
			DEF.SAVE();
			// This snapshot of the stored save is what the blocked SAVE below must leave
			// unchanged.
			string tSaved = EncryptedPlayerPrefs.GetString("gSave");

			RootInit.gSaveBlock = true;
			DEF.UseCash(500);
			DEF.SAVE();

			Assert.Equal(tSaved, EncryptedPlayerPrefs.GetString("gSave"));
		}

		[Fact]
		public void OnlyCurrencyChangedBehindDefIsCaught()
		{
			StartFresh();
			DEF.UseGold(3000);
			DEF.UseGoldIAP(100);
			// Changes made through DEF's methods update the value and its mirror together, so the
			// check stays false.
			Assert.False(MySecurity.CheckMemoryCheat());

			// What a memory editor does: the value changes, its mirror does not.
			typeof(DEF).GetField("m_Gold", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 999999L);

			Assert.True(MySecurity.CheckMemoryCheat());
			Assert.Equal("Coin Cheat", MySecurity.gLog);
		}
	}
}
