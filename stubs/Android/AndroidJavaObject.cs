// Stand-in for the engine's bridge to a Java object on Android. There is no Java side here: each
// call is written to the log and answers the empty value of its type; a call answering a Java
// object answers another bridge object, so calls on it are logged too. The game's location check
// answers through its stand-in (LocationCheck).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className_;

		public AndroidJavaObject(string className, params object[] args)
		{
			className_ = className;
			Console.WriteLine("[AndroidJava] new " + className + "(" + string.Join(", ", args) + ")");
		}

		public void Call(string methodName, params object[] args)
		{
			Log(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Log(methodName, args);
			object answer = className_ == LocationCheck.ClassName ? LocationCheck.Call(methodName, args) : null;
			return answer != null ? (T)answer : Answer<T>(methodName);
		}

		public void Dispose()
		{
		}

		protected void Log(string methodName, object[] args)
		{
			Console.WriteLine("[AndroidJava] " + className_ + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		protected T Answer<T>(string methodName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(className_ + "." + methodName);
			}
			return default(T);
		}
	}
}
