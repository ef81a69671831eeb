// Stand-in for the engine's UnityEngine.Mesh: the vertices of a model (held, not drawn).
namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] vertices_ = new Vector3[0];

		// Like the engine, reading and writing the vertices copies them.
		public Vector3[] vertices
		{
			get { return (Vector3[])vertices_.Clone(); }
			set { vertices_ = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}
	}
}
