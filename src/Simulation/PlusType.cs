/*
 * Internal; Normal 0, Ability 1, Orb 2; Num = 3.
 */
namespace Simulation
{
	internal enum PlusType
	{
		Normal,
		Ability,
		Orb,
		Num
	}
}
