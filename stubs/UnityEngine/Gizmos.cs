// Stand-in for the engine's UnityEngine.Gizmos: editor-view drawing aids (held, not drawn).
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
