namespace Simulation
{
	/// <summary>
	/// The equip plates of the hunter detail screen in plate order (SimUIDetailEquipPlates.Setup),
	/// which is the buttonNo of each plate.
	/// </summary>
	public enum SimDetailEquipType
	{
		Weapon,
		Helmet,
		Armor,
		Gauntlet,
	}
}
