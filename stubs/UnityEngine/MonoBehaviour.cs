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
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines_(this, c => c.routine_ == routine); }
		public void StopCoroutine(Coroutine routine) { EngineHost.StopCoroutines_(this, c => c == routine); }
		public void StopAllCoroutines() { EngineHost.StopCoroutines_(this, c => true); }

		public void Invoke(string methodName, float time) { EngineHost.Invoke_(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.Invoke_(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke_(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke_(this, methodName); }
		public bool IsInvoking() { return EngineHost.IsInvoking_(this, null); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking_(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
