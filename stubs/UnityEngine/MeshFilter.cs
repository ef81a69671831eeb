// Stand-in for the engine's UnityEngine.MeshFilter: hands a mesh to the MeshRenderer beside it.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh mesh_;

		public Mesh sharedMesh { get; set; }

		// Reading mesh gives the filter its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (mesh_ == null)
				{
					mesh_ = new Mesh { name = sharedMesh != null ? sharedMesh.name + " Instance" : "" };
					if (sharedMesh != null) mesh_.vertices = sharedMesh.vertices;
					sharedMesh = mesh_;
				}
				return mesh_;
			}
			set { mesh_ = value; sharedMesh = value; }
		}
	}
}
