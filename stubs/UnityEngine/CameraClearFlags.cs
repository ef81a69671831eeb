// Stand-in for the engine's UnityEngine.CameraClearFlags: what a camera clears before drawing.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Depth = 3,
		Nothing = 4,
	}
}
