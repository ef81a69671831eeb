// Stand-in for the engine's UnityEngine.LogType: the kind of a log message.
namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}
}
