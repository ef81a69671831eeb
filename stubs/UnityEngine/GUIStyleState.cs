// Stand-in for the engine's UnityEngine.GUIStyleState: the look of a GUI style in one state.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}
}
