/*
 * Names the platform type, with Android mapped to GameDef's value.
 */
namespace Simulation
{
	// プラットフォーム種別
	public enum SimPlatformType
	{
		Android = GameDef.PLATFORM_ANDROID,
	}
}
