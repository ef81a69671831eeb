// Stand-in for the engine's UnityEngine.GUIStyle: the look of an immediate-mode GUI element (held, not drawn).
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name { get; set; } = "";
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();

		// A style named by a string is the skin's style of that name; the stand-in has no skin, so a blank one of that name.
		public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
	}
}
