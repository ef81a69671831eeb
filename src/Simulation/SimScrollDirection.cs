/*
 * Horizontal = 1, Vertical = 2; the default 0 is unnamed.
 */
namespace Simulation
{
	public enum SimScrollDirection
	{
		Horizontal = 1,
		Vertical
	}
}
