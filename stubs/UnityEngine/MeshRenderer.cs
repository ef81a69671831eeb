// Stand-in for the engine's UnityEngine.MeshRenderer: draws the mesh of its MeshFilter (held, not drawn).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
