/*
 * Holds per-monster balancing tables: effect offsets and scales, missile spawn offsets and colors,
 * attack range, move speed and attack interval, and the attack, HP and gold formulas. The position
 * and scale methods all write into one shared static Vector3 and return it. Because Vector3 is a
 * struct, the caller receives a copy, but each call overwrites the shared field. Speed and attack
 * time grow or shrink with DEF.HeroFocusHeroMode and are clamped. ATT and HP add a linear base per
 * level, plus banded bonuses from level 1000 up.
 */
using UnityEngine;

public class DEF_Balancing_Monster
{
	/// <summary>
	/// Scratch vector reused by every Vector3 method here. Read results from the return value, not
	/// from this field, because the next call resets it.
	/// </summary>
	public static Vector3 m_TempVec = default(Vector3);

	/// <summary>
	/// Each of the six effect methods first zeroes the vector, so an nSort outside 0 to 3 returns
	/// (0, 0, 0); z is always 0.
	/// </summary>
	public static Vector3 LocalPosition_EFFECT_ICE(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0f, 0.49f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.14f, 0.74f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.09f, 0.42f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0f, 0.25f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	/// <summary>
	/// Uses the same nSort slots as the position method; x and y are equal in every slot.
	/// </summary>
	public static Vector3 LocalScale_EFFECT_ICE(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.9f, 0.9f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.3f, 1.3f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.8f, 0.8f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.5f, 0.5f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	public static Vector3 LocalPosition_HEAD_CRASH(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(-0.04f, 0.82f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.15f, 1.03f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.07f, 0.59f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(0.01f, 0.34f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	/// <summary>
	/// Slots 1 and 2 share the same scale, so they differ only by their offset from
	/// LocalPosition_HEAD_CRASH.
	/// </summary>
	public static Vector3 LocalScale_HEAD_CRASH(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.58f, 1.72f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.48f, 1.45f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.48f, 1.45f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.26f, 1.22f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	/// <summary>
	/// x is -0.02 for all four slots; only the height changes from slot to slot.
	/// </summary>
	public static Vector3 LocalPosition_BODY_CRASH(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(-0.02f, 0.31f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(-0.02f, 0.47f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(-0.02f, 0.19f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(-0.02f, 0.09f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	public static Vector3 LocalScale_BODY_CRASH(int nSort)
	{
		DEF_Balancing_Monster.m_TempVec.Set(0f, 0f, 0f);
		if (nSort == 0)
		{
			DEF_Balancing_Monster.m_TempVec.Set(2.65f, 2.65f, 0f);
		}
		else if (nSort == 1)
		{
			DEF_Balancing_Monster.m_TempVec.Set(2.65f, 3.47f, 0f);
		}
		else if (nSort == 2)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.3f, 1.62f, 0f);
		}
		else if (nSort == 3)
		{
			DEF_Balancing_Monster.m_TempVec.Set(1.3f, 0.75f, 0f);
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	/// <summary>
	/// Starts from the given world position and shifts it for monsters 0 and 1: monster 0 moves 54
	/// left and 112 up, monster 1 moves 100 left and 230 up. Any other monster returns the position
	/// unchanged.
	/// </summary>
	public static Vector3 LocalPosition_Missail(int nMonster, Vector3 nPosWorld)
	{
		DEF_Balancing_Monster.m_TempVec = nPosWorld;
		if (nMonster == 0)
		{
			DEF_Balancing_Monster.m_TempVec.x = DEF_Balancing_Monster.m_TempVec.x - 54f;
			DEF_Balancing_Monster.m_TempVec.y = DEF_Balancing_Monster.m_TempVec.y + 112f;
		}
		else if (nMonster == 1)
		{
			DEF_Balancing_Monster.m_TempVec.x = DEF_Balancing_Monster.m_TempVec.x - 100f;
			DEF_Balancing_Monster.m_TempVec.y = DEF_Balancing_Monster.m_TempVec.y + 230f;
		}
		return DEF_Balancing_Monster.m_TempVec;
	}

	/// <summary>
	/// Monster 0 passes 255, 0, 0 to DEF.COLOR, and every other monster passes 255, 255, 255.
	/// </summary>
	public static Color Color_Missail(int nMonster)
	{
		if (nMonster == 0)
		{
			return DEF.COLOR(255f, 0f, 0f);
		}
		return DEF.COLOR(255f, 255f, 255f);
	}

	/// <summary>
	/// Fixed range per monster: monsters 0 to 2 get positive values, monster 3 returns -500, and
	/// any other number returns -70.
	/// </summary>
	public static float ATTACK_RANGE(int nMonster)
	{
		if (nMonster == 0)
		{
			return 750f;
		}
		if (nMonster == 1)
		{
			return 850f;
		}
		if (nMonster == 2)
		{
			return 200f;
		}
		if (nMonster == 3)
		{
			return -500f;
		}
		return -70f;
	}

	/// <summary>
	/// Speed rises linearly with DEF.HeroFocusHeroMode * 5 and is capped per monster. Example for
	/// monster 0: a mode value of 200 gives 2.5 + 1000 * 0.0025 = 5, and the 7.5 cap is reached at
	/// 400. Monster 1 reaches its cap of 5 only at 4000. Unlisted monsters move at a constant 1.5.
	/// </summary>
	public static float MOVE_SPEED(int nMonster)
	{
		if (nMonster == 0)
		{
			float tSpeed = 2.5f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0025f;
			tSpeed = ((tSpeed <= 7.5f) ? tSpeed : 7.5f);
			return tSpeed;
		}
		if (nMonster == 1)
		{
			float tSpeed = 2f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.00015f;
			tSpeed = ((tSpeed <= 5f) ? tSpeed : 5f);
			return tSpeed;
		}
		if (nMonster == 2)
		{
			float tSpeed = 3.5f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0002f;
			tSpeed = ((tSpeed <= 7.5f) ? tSpeed : 7.5f);
			return tSpeed;
		}
		if (nMonster == 3)
		{
			float tSpeed = 4f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0003f;
			tSpeed = ((tSpeed <= 10f) ? tSpeed : 10f);
			return tSpeed;
		}
		return 1.5f;
	}

	/// <summary>
	/// The attack interval falls linearly with the same term and is floored. Monster 0 reaches its
	/// 0.5 floor at a mode value of 200 (1 - 1000 * 0.0005). Monster 1 reaches 3 at 200 (5 - 1000 *
	/// 0.002), and monster 2 reaches 0.2 at 120. Monster 3 and any other number return 0.
	/// </summary>
	public static float ATTACK_TIME(int nMonster)
	{
		if (nMonster == 0)
		{
			float tTime = 1f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.0005f;
			tTime = ((tTime >= 0.5f) ? tTime : 0.5f);
			return tTime;
		}
		if (nMonster == 1)
		{
			float tTime = 5f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.002f;
			tTime = ((tTime >= 3f) ? tTime : 3f);
			return tTime;
		}
		if (nMonster == 2)
		{
			float tTime = 0.5f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.0005f;
			tTime = ((tTime >= 0.2f) ? tTime : 0.2f);
			return tTime;
		}
		if (nMonster == 3)
		{
			return 0f;
		}
		return 0f;
	}

	/// <summary>
	/// Attack starts from a linear base per monster: 0 is 50 + 5 per level, 1 is 300 + 10, 2 is 10
	/// + 1, 3 is 200 + 30, and others are 200 + 50. The base is computed in int and then widened to
	/// long.
	/// </summary>
	public static long ATT(int nMonster, int nLevel)
	{
		long tStat = 0L;
		if (nMonster != 0)
		{
			if (nMonster != 1)
			{
				if (nMonster != 2)
				{
					if (nMonster != 3)
					{
						tStat = 200 + nLevel * 50;
					}
					else
					{
						tStat = 200 + nLevel * 30;
					}
				}
				else
				{
					tStat = 10 + nLevel;
				}
			}
			else
			{
				tStat = 300 + nLevel * 10;
			}
		}
		else
		{
			tStat = 50 + nLevel * 5;
		}
		// From level 1000 on, up to sixteen 200-level bands each add tRate * levels in the band *
		// a multiplier. The multiplier doubles per band, from 2 up to 65536 for levels 4000-4200.
		// Past level 4200 only the linear base keeps growing.
		if (nLevel >= 1000)
		{
			// tRate equals the per-level slope of the base, so each band scales the monster's own
			// growth.
			int tRate = 0;
			if (nMonster != 0)
			{
				if (nMonster != 1)
				{
					if (nMonster != 2)
					{
						if (nMonster != 3)
						{
							tRate = 50;
						}
						else
						{
							tRate = 30;
						}
					}
					else
					{
						tRate = 1;
					}
				}
				else
				{
					tRate = 10;
				}
			}
			else
			{
				tRate = 5;
			}
			// tBandLevels counts levels past the previous band end and is clamped to 200. tBandEnd
			// then moves to this band's end, which the next if compares against. Example for
			// monster 0 at level 1300: base 50 + 6500 = 6550, band one adds 5 * 200 * 2 = 2000,
			// band two adds 5 * 100 * 4 = 2000, total 10550. At exactly level 1000, band one adds
			// 0.
			int tBandEnd = 1000;
			int tBandLevels = nLevel - tBandEnd;
			tBandEnd = 1200;
			tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
			// tRate * tBandLevels is multiplied as an int, then scaled in float and truncated to long, so
			// very large bands lose float precision.
			tStat += (long)((float)(tRate * tBandLevels) * 2f);
			if (nLevel > tBandEnd)
			{
				tBandLevels = nLevel - tBandEnd;
				tBandEnd = 1400;
				tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
				tStat += (long)((float)(tRate * tBandLevels) * 4f);
				if (nLevel > tBandEnd)
				{
					tBandLevels = nLevel - tBandEnd;
					tBandEnd = 1600;
					tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
					tStat += (long)((float)(tRate * tBandLevels) * 8f);
					if (nLevel > tBandEnd)
					{
						tBandLevels = nLevel - tBandEnd;
						tBandEnd = 1800;
						tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
						tStat += (long)((float)(tRate * tBandLevels) * 16f);
						if (nLevel > tBandEnd)
						{
							tBandLevels = nLevel - tBandEnd;
							tBandEnd = 2000;
							tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
							tStat += (long)((float)(tRate * tBandLevels) * 32f);
							if (nLevel > tBandEnd)
							{
								tBandLevels = nLevel - tBandEnd;
								tBandEnd = 2200;
								tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
								tStat += (long)((float)(tRate * tBandLevels) * 64f);
								if (nLevel > tBandEnd)
								{
									tBandLevels = nLevel - tBandEnd;
									tBandEnd = 2400;
									tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
									tStat += (long)((float)(tRate * tBandLevels) * 128f);
									if (nLevel > tBandEnd)
									{
										tBandLevels = nLevel - tBandEnd;
										tBandEnd = 2600;
										tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
										tStat += (long)((float)(tRate * tBandLevels) * 256f);
										if (nLevel > tBandEnd)
										{
											tBandLevels = nLevel - tBandEnd;
											tBandEnd = 2800;
											tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
											tStat += (long)((float)(tRate * tBandLevels) * 512f);
											if (nLevel > tBandEnd)
											{
												tBandLevels = nLevel - tBandEnd;
												tBandEnd = 3000;
												tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
												tStat += (long)((float)(tRate * tBandLevels) * 1024f);
												if (nLevel > tBandEnd)
												{
													tBandLevels = nLevel - tBandEnd;
													tBandEnd = 3200;
													tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
													tStat += (long)((float)(tRate * tBandLevels) * 2048f);
													if (nLevel > tBandEnd)
													{
														tBandLevels = nLevel - tBandEnd;
														tBandEnd = 3400;
														tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
														tStat += (long)((float)(tRate * tBandLevels) * 4096f);
														if (nLevel > tBandEnd)
														{
															tBandLevels = nLevel - tBandEnd;
															tBandEnd = 3600;
															tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
															// From here the multiplier is written as 4096 times
															// 2, 4, 8 and 16, which continues the doubling from
															// 8192 up to 65536.
															tStat += (long)((float)(tRate * tBandLevels) * 4096f * 2f);
															if (nLevel > tBandEnd)
															{
																tBandLevels = nLevel - tBandEnd;
																tBandEnd = 3800;
																tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
																tStat += (long)((float)(tRate * tBandLevels) * 4096f * 4f);
																if (nLevel > tBandEnd)
																{
																	tBandLevels = nLevel - tBandEnd;
																	tBandEnd = 4000;
																	tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
																	tStat += (long)((float)(tRate * tBandLevels) * 4096f * 8f);
																	if (nLevel > tBandEnd)
																	{
																		tBandLevels = nLevel - tBandEnd;
																		tBandEnd = 4200;
																		tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
																		tStat += (long)((float)(tRate * tBandLevels) * 4096f * 16f);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return tStat;
	}

	/// <summary>
	/// The HP base is 50 plus a per-level slope: 40 for monster 0, 80 for 1, 60 for 2, 20 for 3,
	/// and 100 for others. It is computed in int.
	/// </summary>
	public static long HP(int nMonster, int nLevel)
	{
		long tStat = 0L;
		if (nMonster != 0)
		{
			if (nMonster != 1)
			{
				if (nMonster != 2)
				{
					if (nMonster != 3)
					{
						tStat = 50 + nLevel * 100;
					}
					else
					{
						tStat = 50 + nLevel * 20;
					}
				}
				else
				{
					tStat = 50 + nLevel * 60;
				}
			}
			else
			{
				tStat = 50 + nLevel * 80;
			}
		}
		else
		{
			tStat = 50 + nLevel * 40;
		}
		// From level 1000 on, ten 200-level bands add tRate * levels * a multiplier that grows by
		// 2 per band (2, 4, up to 20), all in int arithmetic. Example for monster 3 at level 1250:
		// base 50 + 25000 = 25050, band one adds 20 * 200 * 2 = 8000, band two adds 20 * 50 * 4 =
		// 4000, total 37050.
		if (nLevel >= 1000)
		{
			int tRate = 0;
			if (nMonster != 0)
			{
				if (nMonster != 1)
				{
					if (nMonster != 2)
					{
						if (nMonster != 3)
						{
							tRate = 100;
						}
						else
						{
							tRate = 20;
						}
					}
					else
					{
						tRate = 60;
					}
				}
				else
				{
					tRate = 80;
				}
			}
			else
			{
				tRate = 40;
			}
			int tBandEnd = 1000;
			int tBandLevels = nLevel - tBandEnd;
			tBandEnd = 1200;
			// The clamp limits each band to its width of 200 levels.
			tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
			tStat += tRate * tBandLevels * 2;
			if (nLevel > tBandEnd)
			{
				tBandLevels = nLevel - tBandEnd;
				tBandEnd = 1400;
				tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
				tStat += tRate * tBandLevels * 4;
				if (nLevel > tBandEnd)
				{
					tBandLevels = nLevel - tBandEnd;
					tBandEnd = 1600;
					tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
					tStat += tRate * tBandLevels * 6;
					if (nLevel > tBandEnd)
					{
						tBandLevels = nLevel - tBandEnd;
						tBandEnd = 1800;
						tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
						tStat += tRate * tBandLevels * 8;
						if (nLevel > tBandEnd)
						{
							tBandLevels = nLevel - tBandEnd;
							tBandEnd = 2000;
							tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
							tStat += tRate * tBandLevels * 10;
							if (nLevel > tBandEnd)
							{
								tBandLevels = nLevel - tBandEnd;
								tBandEnd = 2200;
								tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
								tStat += tRate * tBandLevels * 12;
								if (nLevel > tBandEnd)
								{
									tBandLevels = nLevel - tBandEnd;
									tBandEnd = 2400;
									tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
									tStat += tRate * tBandLevels * 14;
									if (nLevel > tBandEnd)
									{
										tBandLevels = nLevel - tBandEnd;
										tBandEnd = 2600;
										tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
										tStat += tRate * tBandLevels * 16;
										if (nLevel > tBandEnd)
										{
											tBandLevels = nLevel - tBandEnd;
											tBandEnd = 2800;
											// Each band is limited to 200 levels, so levels past
											// 3000 add only the linear part.
											tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
											tStat += tRate * tBandLevels * 18;
											if (nLevel > tBandEnd)
											{
												tBandLevels = nLevel - tBandEnd;
												tBandEnd = 3000;
												tBandLevels = ((tBandLevels <= 200) ? tBandLevels : 200);
												tStat += tRate * tBandLevels * 20;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return tStat;
	}

	/// <summary>
	/// Gold starts at 20, grows by 10 per hundred stages plus 1 per ten stages within the hundred,
	/// and is capped at 1000. Example: stage 345 gives 3 * 10 + 20 + 4 = 54, and the cap is first
	/// reached at stage 9800. Below 100, the first branch gives the same 20 to 29 that the second
	/// formula would.
	/// </summary>
	public static long GOLD(long nFocusStage)
	{
		long tGold = 1L;
		if (nFocusStage < 100L)
		{
			tGold = 20L + nFocusStage % 100L / 10L;
		}
		else
		{
			tGold = nFocusStage / 100L * 10L + 20L + nFocusStage % 100L / 10L;
		}
		tGold = ((tGold <= 1000L) ? tGold : 1000L);
		return tGold;
	}

	/// <summary>
	/// Returns 1 for every stage.
	/// </summary>
	public static long RewardWeaponMaxLevel(long nFocusStage)
	{
		return 1L;
	}
}
