// Stand-in for the engine's UnityEngine.AnimationClip: a recorded animation (its keys are an engine asset, so
// the stand-in holds only its name, length, frame rate and wrap mode).
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
	}
}
