/*
 * Internal; Generate = 0 to Strength = 4, with Num = 5.
 */
namespace Simulation
{
	internal enum OrbViewType
	{
		Generate,
		Sell,
		Change,
		Box,
		Strength,
		Num
	}
}
