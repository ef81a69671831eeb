// Stand-in for the engine's UnityEngine.AsyncOperation: a background operation a coroutine can wait on.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; } = true;
	}
}
