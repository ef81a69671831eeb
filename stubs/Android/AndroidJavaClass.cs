// Stand-in for the engine's bridge to a Java class on Android: static calls are logged like
// AndroidJavaObject's calls.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Log(methodName, args);
			return Answer<T>(methodName);
		}
	}
}
