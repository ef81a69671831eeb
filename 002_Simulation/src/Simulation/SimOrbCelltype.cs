namespace Simulation
{
	/// <summary>
	/// Num is 5.
	/// </summary>
	public enum SimOrbCelltype
	{
		Synthetic,
		Change,
		Strengthen,
		Sell,
		Box,
		Num
	}
}
