using UnityEngine;

/// <summary>
/// Position and scale tables for effects, plus stat curves per monster type and level.
/// </summary>
public class DEF_Balancing_Monster
{
	/// <summary>
	/// One shared scratch vector. Vector3 is a struct, so each method returns a copy, but the
	/// methods must not be called concurrently.
	/// </summary>
	public static Vector3 m_TempVec = default(Vector3);

	public static Vector3 LocalPosition_EFFECT_ICE(int nSort)
	{
		// Reset first so that an unknown nSort returns a zero vector. The same pattern is used in
		// each table below.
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
	/// Offsets the world position for monster types 0 and 1. Any other type gets the position back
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

	public static Color Color_Missail(int nMonster)
	{
		if (nMonster == 0)
		{
			return DEF.COLOR(255f, 0f, 0f);
		}
		return DEF.COLOR(255f, 255f, 255f);
	}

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
		// Monster types 3 and above get negative ranges.
		return -70f;
	}

	/// <summary>
	/// Speed grows with DEF.HeroFocusHeroMode * 5 and is capped. Example for type 0: a mode of 100
	/// gives 2.5 + 500 * 0.0025 = 3.75, and the cap of 7.5 is reached from mode 400.
	/// </summary>
	public static float MOVE_SPEED(int nMonster)
	{
		if (nMonster == 0)
		{
			float num = 2.5f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0025f;
			num = ((num <= 7.5f) ? num : 7.5f);
			return num;
		}
		if (nMonster == 1)
		{
			float num2 = 2f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.00015f;
			num2 = ((num2 <= 5f) ? num2 : 5f);
			return num2;
		}
		if (nMonster == 2)
		{
			float num3 = 3.5f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0002f;
			num3 = ((num3 <= 7.5f) ? num3 : 7.5f);
			return num3;
		}
		if (nMonster == 3)
		{
			float num4 = 4f + (float)(DEF.HeroFocusHeroMode * 5L) * 0.0003f;
			num4 = ((num4 <= 10f) ? num4 : 10f);
			return num4;
		}
		return 1.5f;
	}

	/// <summary>
	/// Attack interval shrinks with the same mode term, down to a floor. Example for type 0: a mode
	/// of 100 gives 1 - 0.25 = 0.75, and the floor of 0.5 is reached from mode 200.
	/// </summary>
	public static float ATTACK_TIME(int nMonster)
	{
		if (nMonster == 0)
		{
			float num = 1f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.0005f;
			num = ((num >= 0.5f) ? num : 0.5f);
			return num;
		}
		if (nMonster == 1)
		{
			float num2 = 5f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.002f;
			num2 = ((num2 >= 3f) ? num2 : 3f);
			return num2;
		}
		if (nMonster == 2)
		{
			float num3 = 0.5f - (float)(DEF.HeroFocusHeroMode * 5L) * 0.0005f;
			num3 = ((num3 >= 0.2f) ? num3 : 0.2f);
			return num3;
		}
		if (nMonster == 3)
		{
			return 0f;
		}
		return 0f;
	}

	/// <summary>
	/// Linear in level below 1000. From 1000 on, each 200-level band adds the type's per-level rate
	/// times a multiplier that doubles every band (2, 4, 8, ... up to 4096 * 16). Bands stop at the
	/// one ending at 4200, so levels beyond that add nothing further.
	/// </summary>
	public static long ATT(int nMonster, int nLevel)
	{
		long num = 0L;
		int num2 = nMonster;
		if (num2 != 0)
		{
			if (num2 != 1)
			{
				if (num2 != 2)
				{
					if (num2 != 3)
					{
						num = (long)(200 + nLevel * 50);
					}
					else
					{
						num = (long)(200 + nLevel * 30);
					}
				}
				else
				{
					num = (long)(10 + nLevel);
				}
			}
			else
			{
				num = (long)(300 + nLevel * 10);
			}
		}
		else
		{
			num = (long)(50 + nLevel * 5);
		}
		// Example for type 0 at level 1100: the base is 50 + 5500 = 5550, and the first band adds
		// 5 * 100 * 2 = 1000, giving 6550.
		if (nLevel >= 1000)
		{
			int num3 = 0;
			int num4 = nMonster;
			if (num4 != 0)
			{
				if (num4 != 1)
				{
					if (num4 != 2)
					{
						if (num4 != 3)
						{
							num3 = 50;
						}
						else
						{
							num3 = 30;
						}
					}
					else
					{
						num3 = 1;
					}
				}
				else
				{
					num3 = 10;
				}
			}
			else
			{
				num3 = 5;
			}
			int num5 = 1000;
			int num6 = nLevel - num5;
			num5 = 1200;
			num6 = ((num6 <= 200) ? num6 : 200);
			// num3 * num6 is multiplied as an int, then scaled in float and truncated to long, so
			// very large bands lose float precision.
			num += (long)((float)(num3 * num6) * 2f);
			if (nLevel > num5)
			{
				num6 = nLevel - num5;
				num5 = 1400;
				num6 = ((num6 <= 200) ? num6 : 200);
				num += (long)((float)(num3 * num6) * 4f);
				if (nLevel > num5)
				{
					num6 = nLevel - num5;
					num5 = 1600;
					num6 = ((num6 <= 200) ? num6 : 200);
					num += (long)((float)(num3 * num6) * 8f);
					if (nLevel > num5)
					{
						num6 = nLevel - num5;
						num5 = 1800;
						num6 = ((num6 <= 200) ? num6 : 200);
						num += (long)((float)(num3 * num6) * 16f);
						if (nLevel > num5)
						{
							num6 = nLevel - num5;
							num5 = 2000;
							num6 = ((num6 <= 200) ? num6 : 200);
							num += (long)((float)(num3 * num6) * 32f);
							if (nLevel > num5)
							{
								num6 = nLevel - num5;
								num5 = 2200;
								num6 = ((num6 <= 200) ? num6 : 200);
								num += (long)((float)(num3 * num6) * 64f);
								if (nLevel > num5)
								{
									num6 = nLevel - num5;
									num5 = 2400;
									num6 = ((num6 <= 200) ? num6 : 200);
									num += (long)((float)(num3 * num6) * 128f);
									if (nLevel > num5)
									{
										num6 = nLevel - num5;
										num5 = 2600;
										num6 = ((num6 <= 200) ? num6 : 200);
										num += (long)((float)(num3 * num6) * 256f);
										if (nLevel > num5)
										{
											num6 = nLevel - num5;
											num5 = 2800;
											num6 = ((num6 <= 200) ? num6 : 200);
											num += (long)((float)(num3 * num6) * 512f);
											if (nLevel > num5)
											{
												num6 = nLevel - num5;
												num5 = 3000;
												num6 = ((num6 <= 200) ? num6 : 200);
												num += (long)((float)(num3 * num6) * 1024f);
												if (nLevel > num5)
												{
													num6 = nLevel - num5;
													num5 = 3200;
													num6 = ((num6 <= 200) ? num6 : 200);
													num += (long)((float)(num3 * num6) * 2048f);
													if (nLevel > num5)
													{
														num6 = nLevel - num5;
														num5 = 3400;
														num6 = ((num6 <= 200) ? num6 : 200);
														num += (long)((float)(num3 * num6) * 4096f);
														if (nLevel > num5)
														{
															num6 = nLevel - num5;
															num5 = 3600;
															num6 = ((num6 <= 200) ? num6 : 200);
															num += (long)((float)(num3 * num6) * 4096f * 2f);
															if (nLevel > num5)
															{
																num6 = nLevel - num5;
																num5 = 3800;
																num6 = ((num6 <= 200) ? num6 : 200);
																num += (long)((float)(num3 * num6) * 4096f * 4f);
																if (nLevel > num5)
																{
																	num6 = nLevel - num5;
																	num5 = 4000;
																	num6 = ((num6 <= 200) ? num6 : 200);
																	num += (long)((float)(num3 * num6) * 4096f * 8f);
																	if (nLevel > num5)
																	{
																		num6 = nLevel - num5;
																		num5 = 4200;
																		num6 = ((num6 <= 200) ? num6 : 200);
																		num += (long)((float)(num3 * num6) * 4096f * 16f);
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
		return num;
	}

	/// <summary>
	/// Linear below 1000. Above it, bands add rate * levels * k, where k grows by 2 per band (2, 4,
	/// ... 20), all in int arithmetic.
	/// </summary>
	public static long HP(int nMonster, int nLevel)
	{
		long num = 0L;
		int num2 = nMonster;
		if (num2 != 0)
		{
			if (num2 != 1)
			{
				if (num2 != 2)
				{
					if (num2 != 3)
					{
						num = (long)(50 + nLevel * 100);
					}
					else
					{
						num = (long)(50 + nLevel * 20);
					}
				}
				else
				{
					num = (long)(50 + nLevel * 60);
				}
			}
			else
			{
				num = (long)(50 + nLevel * 80);
			}
		}
		else
		{
			num = (long)(50 + nLevel * 40);
		}
		if (nLevel >= 1000)
		{
			int num3 = 0;
			int num4 = nMonster;
			if (num4 != 0)
			{
				if (num4 != 1)
				{
					if (num4 != 2)
					{
						if (num4 != 3)
						{
							num3 = 100;
						}
						else
						{
							num3 = 20;
						}
					}
					else
					{
						num3 = 60;
					}
				}
				else
				{
					num3 = 80;
				}
			}
			else
			{
				num3 = 40;
			}
			int num5 = 1000;
			int num6 = nLevel - num5;
			num5 = 1200;
			// The clamp limits each band to its width of 200 levels.
			num6 = ((num6 <= 200) ? num6 : 200);
			// Example for type 0 at level 1100: 50 + 44000 = 44050, plus 40 * 100 * 2 = 8000,
			// giving 52050.
			num += num3 * num6 * 2;
			if (nLevel > num5)
			{
				num6 = nLevel - num5;
				num5 = 1400;
				num6 = ((num6 <= 200) ? num6 : 200);
				num += num3 * num6 * 4;
				if (nLevel > num5)
				{
					num6 = nLevel - num5;
					num5 = 1600;
					num6 = ((num6 <= 200) ? num6 : 200);
					num += num3 * num6 * 6;
					if (nLevel > num5)
					{
						num6 = nLevel - num5;
						num5 = 1800;
						num6 = ((num6 <= 200) ? num6 : 200);
						num += num3 * num6 * 8;
						if (nLevel > num5)
						{
							num6 = nLevel - num5;
							num5 = 2000;
							num6 = ((num6 <= 200) ? num6 : 200);
							num += num3 * num6 * 10;
							if (nLevel > num5)
							{
								num6 = nLevel - num5;
								num5 = 2200;
								num6 = ((num6 <= 200) ? num6 : 200);
								num += num3 * num6 * 12;
								if (nLevel > num5)
								{
									num6 = nLevel - num5;
									num5 = 2400;
									num6 = ((num6 <= 200) ? num6 : 200);
									num += num3 * num6 * 14;
									if (nLevel > num5)
									{
										num6 = nLevel - num5;
										num5 = 2600;
										num6 = ((num6 <= 200) ? num6 : 200);
										num += num3 * num6 * 16;
										if (nLevel > num5)
										{
											num6 = nLevel - num5;
											num5 = 2800;
											// Each band is limited to 200 levels, so levels past
											// 3000 add only the linear part.
											num6 = ((num6 <= 200) ? num6 : 200);
											num += num3 * num6 * 18;
											if (nLevel > num5)
											{
												num6 = nLevel - num5;
												num5 = 3000;
												num6 = ((num6 <= 200) ? num6 : 200);
												num += num3 * num6 * 20;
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
		return num;
	}

	/// <summary>
	/// Gold is 10 per full hundred stages, plus 20, plus the tens digit, capped at 1000. Examples:
	/// stage 57 gives 25, and stage 235 gives 20 + 20 + 3 = 43.
	/// </summary>
	public static long GOLD(long nFocusStage)
	{
		long num = 1L;
		if (nFocusStage < 100L)
		{
			num = 20L + nFocusStage % 100L / 10L;
		}
		else
		{
			num = nFocusStage / 100L * 10L + 20L + nFocusStage % 100L / 10L;
		}
		num = ((num <= 1000L) ? num : 1000L);
		return num;
	}

	/// <summary>
	/// Always returns 1, whatever the stage.
	/// </summary>
	public static long RewardWeaponMaxLevel(long nFocusStage)
	{
		long result = 1L;
		return result;
	}
}
