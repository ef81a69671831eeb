// Stand-in for the engine's UnityEngine.BoxCollider: a box-shaped collider (no physics runs).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
}
