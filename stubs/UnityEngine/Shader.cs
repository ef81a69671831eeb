// Stand-in for the engine's UnityEngine.Shader: a GPU program (nothing is compiled or drawn).
namespace UnityEngine
{
	public class Shader : Object
	{
		public static void WarmupAllShaders() { }
	}
}
