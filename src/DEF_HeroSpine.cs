using UnityEngine;

/// <summary>
/// Sizes a hero rig shown in a popup, after DEF_Balancing_Hero.SetHeroByStar has set its skin.
/// </summary>
public class DEF_HeroSpine
{
	public enum SORT
	{
		INFO_HERO,
		GRADE_HERO,
		LOADING_HERO
	}

	static Vector3 m_TempVec = new Vector3();

	/// <summary>
	/// The detail popup shows the hero at 100, the grade and color popups at 80 and the loading
	/// popup at the field size 60; CharactorResize then applies the hero's own size. The rig keeps
	/// the place the popup gives it.
	/// </summary>
	public static void CharactorRePositionAtInfo(SORT nSort, int nHero, GameObject nSpine)
	{
		float nScale = 100.0f;

		if (nSort == SORT.GRADE_HERO)
			nScale = 80.0f;
		else if (nSort == SORT.LOADING_HERO)
			nScale = 60.0f;

		m_TempVec.Set(nScale, nScale, 0.0f);
		nSpine.transform.localScale = DEF_Balancing_Hero.CharactorResize(nHero, m_TempVec, false);
	}
}
