/*
 * Invalid = 0 is the default; the colors run 1 to 4.
 */
namespace Simulation
{
	public enum SimDialogButtonColor
	{
		Invalid,
		Green,
		Red,
		Blue,
		Yellow
	}
}
