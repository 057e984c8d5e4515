/*
 * Tests the artifact code helpers of DEF_Balancing_Artifact, which use the static bag
 * DEF.gArtifactList. Shop codes unpack to index, grade, level and price. A fixed step raises the
 * level. Equipped artifacts add attack or HP bonuses. The bag is static, so any state an earlier
 * test left stays. The tests that fill it call EmptyBag first.
 */
using Xunit;

public class ArtifactTests
{
	static void EmptyBag()
	{
		// Twelve slots, all set to -1, with gArtifactMax 3. The first test expects a new artifact
		// in this bag to land in slot 0.
		DEF.gArtifactList = new int[12];
		for (int i = 0; i < DEF.gArtifactList.Length; i++) DEF.gArtifactList[i] = -1;
		DEF.gArtifactMax = 3;
	}

	[Fact]
	public void ShopCodesUnpackAndSurviveTheBag()
	{
		EmptyBag();
		// The shop's seed is artifact 0, grade 0, level 0, paid in points.
		Assert.Equal(0, DEF_Balancing_Artifact.GetInfoIndex(1000L));
		Assert.Equal(0, DEF_Balancing_Artifact.GetInfoGrade(1000L));
		Assert.Equal(0, DEF_Balancing_Artifact.GetInfoLevel(1000L));
		Assert.Equal(0, DEF_Balancing_Artifact.GetInfoPrice(1000L));

		long nCode = 1000L;
		// Two hundred refreshes test the random draw many times. Each draw must change the
		// artifact index and keep the grade within 0 to 5. It must also keep level and price at 0,
		// as the seed 1000 has.
		for (int i = 0; i < 200; i++)
		{
			long nNext = DEF_Balancing_Artifact.RefreshShopItem((int)nCode);
			Assert.NotEqual(DEF_Balancing_Artifact.GetInfoIndex(nCode), DEF_Balancing_Artifact.GetInfoIndex(nNext));
			Assert.InRange(DEF_Balancing_Artifact.GetInfoIndex(nNext), 0, DEF_Balancing_Artifact.COUNT - 1);
			Assert.InRange(DEF_Balancing_Artifact.GetInfoGrade(nNext), 0, 5);
			Assert.Equal(0, DEF_Balancing_Artifact.GetInfoLevel(nNext));
			Assert.Equal(0, DEF_Balancing_Artifact.GetInfoPrice(nNext));
			nCode = nNext;
		}

		// GetArtifact gives true when it stores the code. IsHaveThisItem then finds the index in
		// the first slot, with the grade and index kept.
		Assert.True(DEF_Balancing_Artifact.GetArtifact(nCode));
		int nSlot = DEF_Balancing_Artifact.IsHaveThisItem(DEF_Balancing_Artifact.GetInfoIndex(nCode));
		Assert.Equal(0, nSlot);
		Assert.Equal(DEF_Balancing_Artifact.GetInfoGrade(nCode), DEF_Balancing_Artifact.GetInfoGrade(DEF.gArtifactList[nSlot]));
		Assert.Equal(DEF_Balancing_Artifact.GetInfoIndex(nCode), DEF_Balancing_Artifact.GetInfoIndex(DEF.gArtifactList[nSlot]));
	}

	[Fact]
	public void UpgradeStepMovesExactlyOneLevel()
	{
		long nCode = 5017L; // grade 4, artifact 17, level 0
		// The loop stops one short of getMaxLevel(4), so the code stays at grade 4's levels. For
		// example, 5017 becomes 105017 at level 1 with grade 4 and index 17.
		for (int nLevel = 0; nLevel < DEF_Balancing_Artifact.getMaxLevel(4) - 1; nLevel++)
		{
			Assert.Equal(nLevel, DEF_Balancing_Artifact.GetInfoLevel(nCode));
			// pop_hero_weapon_artifact_up's step
			nCode += 100000;
			Assert.Equal(nLevel + 1, DEF_Balancing_Artifact.GetInfoLevel(nCode));
			Assert.Equal(4, DEF_Balancing_Artifact.GetInfoGrade(nCode));
			Assert.Equal(17, DEF_Balancing_Artifact.GetInfoIndex(nCode));
		}
	}

	[Fact]
	public void AttackBonusNeedsAnEquippedAttackArtifact()
	{
		DEF_Balancing_Hero.Init();
		DEF_Balancing_Hero.getHero(0).STAR = 2; // hero 0 is a 3-star melee hero
		EmptyBag();

		// With the bag empty, the attack bonus on a base of 1000 is 0.
		Assert.Equal(0L, DEF_Balancing_Artifact.getATTValue(0, 1000L, false));

		// An all-heroes HP artifact and a ranged attack artifact add no attack to a melee hero.
		DEF.gArtifactList[0] = 1020;
		DEF.gArtifactList[1] = 1004;
		Assert.Equal(0L, DEF_Balancing_Artifact.getATTValue(0, 1000L, false));
		// 10 is 1% of the 1000 base for HP. Attack stays 0 because neither artifact is a melee
		// attack artifact.
		Assert.Equal(10L, DEF_Balancing_Artifact.getHPValue(0, 1000L, false));

		// A melee attack artifact (grade 0, level 0) adds 1%.
		DEF.gArtifactList[2] = 1000;
		// The new artifact adds 1% of 1000, which gives 10.
		Assert.Equal(10L, DEF_Balancing_Artifact.getATTValue(0, 1000L, false));
	}
}
