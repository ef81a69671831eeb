/*
 * Twelve cells, Gear_Equip = 0 to Gear_Evolve = 11; Num = 12.
 */
namespace Simulation
{
	public enum SimOptionSystemTutorialCellType
	{
		Gear_Equip,
		Gear_Strengs,
		Gear_Arousal,
		Gear_Delivery,
		Orb_Create,
		Orb_Equip,
		Orb_Sell,
		Soul_Delivery,
		Hunter_Medal_Trade,
		Sugufure,
		Gacha_Quest,
		Gear_Evolve,
		Num
	}
}
