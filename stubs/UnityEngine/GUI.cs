// Stand-in for the engine's UnityEngine.GUI: immediate-mode GUI controls. Nothing is drawn and there is no
// pointer, so buttons answer false and fields answer the values they were given.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text, int maxLength)
		{
			return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
		public static bool Toggle(Rect position, bool value, string text) { return value; }
	}
}
