// Stand-in for the engine's UnityEngine.MeshFilter: hands a mesh to the MeshRenderer beside it.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh mesh_;

		// A filter without a mesh gets a new empty one when asked.
		public Mesh mesh
		{
			get { return mesh_ ?? (mesh_ = new Mesh()); }
			set { mesh_ = value; }
		}
	}
}
