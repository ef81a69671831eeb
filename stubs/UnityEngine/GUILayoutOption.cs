// Stand-in for the engine's UnityEngine.GUILayoutOption: a width or height asked of an immediate-mode layout.
namespace UnityEngine
{
	public class GUILayoutOption
	{
		public readonly string kind;
		public readonly float value;

		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}
}
