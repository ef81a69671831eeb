/*
 * Gives the equip tutorial its ID from TutorialDef's equip change option.
 */
namespace Simulation
{
	// チュートリアルID
	public class CommonTutorialID
	{
		public const int _101_EQUIP = TutorialDef.OPTION_EQUIP_CHANGE;
	}
}
