/*
 * Names each weapon kind by its GameDef gear type, so a kind compares directly with those codes.
 */
namespace Simulation
{
	// 武器種別 (ギアIDの種別部)
	public enum SimHunterGearKind
	{
		LongSwordCore	= GameDef.GEAR_TYPE_W_L_SWORD,
		SpearCore		= GameDef.GEAR_TYPE_W_LANCE,
		HammerCore		= GameDef.GEAR_TYPE_W_HAMMER,
		TwinSwordsCore	= GameDef.GEAR_TYPE_W_T_SWORD,
		BowgunCore		= GameDef.GEAR_TYPE_W_BOW,
	}
}
