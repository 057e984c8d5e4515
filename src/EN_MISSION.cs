/// <summary>
/// Daily missions for DEF.MISSION_DO, in the RootGlobal.MISSION / MISSION_TEXT order.
/// </summary>
public enum EN_MISSION
{
	SKILL = 0,
	STAGE_CLEAR,
	TODAY_RING,
	RING_GATCHA,
	WEAPON_GATCHA,
	BOW_MAKE,
	HELMET_MAKE,
	ARMOR_MAKE,
	WING_MAKE,
	SHOES_MAKE,
	ARROW_MAKE
}
