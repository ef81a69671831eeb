// Stand-in for the engine's UnityEngine.WaitForSeconds: a coroutine waits this long in scaled time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds_;
		public WaitForSeconds(float seconds) { seconds_ = seconds; }
	}
}
