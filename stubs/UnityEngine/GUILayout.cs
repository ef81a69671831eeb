// Stand-in for the engine's UnityEngine.GUILayout: automatically laid out immediate-mode GUI controls.
// Nothing is drawn: the controls answer as GUI's do (the start's taps and typed text in the GUI pass).
namespace UnityEngine
{
	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption("width", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("height", height); }

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Drawn_(text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Drawn_(text); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Drawn_(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(new Rect(), text); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(new Rect(), value, text); }
		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Typed_(text); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text, maxLength); }
		/// <summary>
		/// Both SelectionGrids return the index they are given, so a tap never changes the
		/// selection. Unity's return the cell that was clicked.
		/// </summary>
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
		public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) { return selected; }
		public static void Space(float pixels) { }

		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
