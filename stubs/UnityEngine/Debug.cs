// Stand-in for the engine's UnityEngine.Debug: log messages to standard output (errors to standard
// error), passed on to the callbacks Application.RegisterLogCallback and RegisterLogCallbackThreaded set.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static void Log(object message) { Write_(message, LogType.Log, null); }
		public static void LogError(object message) { Write_(message, LogType.Error, null); }
		public static void LogException(Exception exception) { Write_(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace); }

		static void Write_(object message, LogType type, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log) Console.Out.WriteLine(text);
			else Console.Error.WriteLine(type + ": " + text + (stackTrace == null ? "" : Environment.NewLine + stackTrace));
			foreach (var callback in new[] { Application.logCallback_, Application.logCallbackThreaded_ })
			{
				if (callback == null) continue;
				try { callback(text, stackTrace ?? "", type); }
				catch (Exception e) { Console.Error.WriteLine("Log callback failed: " + e); }
			}
		}
	}
}
