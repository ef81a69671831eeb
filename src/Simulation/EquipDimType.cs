/*
 * Internal; six values 0 to 5, with Num = 6 as their count.
 */
namespace Simulation
{
	internal enum EquipDimType
	{
		Equip_Favorite,
		LevelMax_LimitMax,
		AwakeMax,
		Tutorial,
		Evolution,
		Orb_Strength,
		Num
	}
}
