// Stand-in for the engine's UnityEngine.Touch: one finger on the screen.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}
}
