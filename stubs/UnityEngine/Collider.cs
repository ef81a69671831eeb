// Stand-in for the engine's UnityEngine.Collider: the shape an object is hit by (no physics runs).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
}
