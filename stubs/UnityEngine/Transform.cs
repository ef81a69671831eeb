// Stand-in for the engine's UnityEngine.Transform: position in the scene hierarchy.
namespace UnityEngine
{
	public class Transform : Component
	{
	}
}
