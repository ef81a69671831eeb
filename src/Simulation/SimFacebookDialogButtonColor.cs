/*
 * Same numbering as SimDialogButtonColor: Invalid = 0 up to Yellow = 4.
 */
namespace Simulation
{
	public enum SimFacebookDialogButtonColor
	{
		Invalid,
		Green,
		Red,
		Blue,
		Yellow
	}
}
