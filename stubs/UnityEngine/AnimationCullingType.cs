// Stand-in for the engine's UnityEngine.AnimationCullingType: when an off-screen animation still plays.
namespace UnityEngine
{
	public enum AnimationCullingType
	{
		AlwaysAnimate = 0,
	}
}
