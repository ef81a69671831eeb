/*
 * All = 0, then Battle, Hunt, Others; Num = 4.
 */
namespace Simulation
{
	public enum SimDegreeType
	{
		All,
		Battle,
		Hunt,
		Others,
		Num
	}
}
