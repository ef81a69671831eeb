// Stand-in for the engine's UnityEngine.SkinnedMeshRenderer: draws a mesh bent by its bones (held, not drawn).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public bool updateWhenOffscreen { get; set; }
	}
}
