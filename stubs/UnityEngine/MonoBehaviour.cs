// Stand-in for the engine's UnityEngine.MonoBehaviour: a script component run by the frame loop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken_;
		internal bool started_;
		internal bool live_;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine_(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result;
			if (!EngineHost.Call_(this, methodName, value == null ? null : new[] { value }, out result))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return EngineHost.StartCoroutine_(this, result as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) { EngineHost.StopCoroutines_(this, c => c.methodName_ == methodName); }

		// The game calls no Invoke, so no delayed call is ever pending.
		public bool IsInvoking() { return false; }
	}
}
