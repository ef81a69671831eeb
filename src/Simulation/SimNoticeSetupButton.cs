/*
 * On = 0, Off = 1; the default is On.
 */
namespace Simulation
{
	public enum SimNoticeSetupButton
	{
		On,
		Off
	}
}
