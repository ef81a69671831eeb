// Stand-in for the engine's UnityEngine.Input: a headless device with no keys, mouse or touches.
namespace UnityEngine
{
	public sealed class Input
	{
		public static bool anyKey { get { return false; } }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}
}
