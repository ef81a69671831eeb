/*
 * Nine cells, Gear_Equip = 0 to Monster_Dictionary = 8; Num = 9.
 */
namespace Simulation
{
	public enum SimEquipCellType
	{
		Gear_Equip,
		Gear_Strengs,
		Gear_Arousal,
		Gear_Evolution,
		Gear_Delivery,
		Gear_Box,
		Orb_Menu,
		Soul_Menu,
		Monster_Dictionary,
		Num
	}
}
