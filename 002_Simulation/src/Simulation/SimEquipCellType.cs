namespace Simulation
{
	/// <summary>
	/// Num is 9.
	/// </summary>
	public enum SimEquipCellType
	{
		Gear,
		Strong,
		Arousal,
		Evolution,
		Art,
		Gem,
		Orb,
		Soul,
		Reference,
		Num
	}
}
