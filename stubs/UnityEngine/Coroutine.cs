// Stand-in for the engine's UnityEngine.Coroutine: a running coroutine, stepped by the frame loop.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner_;
		internal IEnumerator routine_;
		internal string methodName_;
		internal bool done_;
		internal object waitFor_;
		internal float resumeAt_;
		internal int steppedFrame_;

		internal Coroutine() { }
	}
}
