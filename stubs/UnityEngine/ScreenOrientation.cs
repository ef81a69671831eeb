// Stand-in for the engine's UnityEngine.ScreenOrientation: how the screen is turned.
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Portrait,
		PortraitUpsideDown,
	}
}
