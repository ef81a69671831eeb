// Stand-in for the engine's UnityEngine.Input: a headless device with no keys; its mouse button is down
// for the frame the start's tap command gives (EngineHost.PressMouse), and fingers are on the screen for
// the frame its touch command gives (EngineHost.Touch).
namespace UnityEngine
{
	public sealed class Input
	{
		public static bool anyKey { get { return false; } }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		internal static int downFrame_ = -1;
		public static bool GetMouseButton(int button) { return button == 0 && Time.frameCount == downFrame_; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == downFrame_; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == downFrame_ + 1; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		internal static int touchFrame_ = -1, fingers_;
		public static int touchCount { get { return Time.frameCount == touchFrame_ ? fingers_ : 0; } }
		public static Touch[] touches { get { return new Touch[touchCount]; } }
	}
}
