// Stand-in for the game's native Android plugin's location check (the Java class
// jp.co.dorbetor.sgn.util.LocationCheck, reached through the engine's Java bridge), on a device whose
// location service answers: Start answers true and, a frame later, reports one plain position
// ("0,0", longitude then latitude) to the named object's method, as the Java side's message does.
using System.Collections;
using System.Linq;
using UnityEngine;

public static class LocationCheck
{
	public const string ClassName = "jp.co.dorbetor.sgn.util.LocationCheck";

	// A call on the Java object; answers null where the Java method answers nothing.
	public static object Call(string methodName, object[] args)
	{
		if (methodName != "Start") return null;
		var receiver = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().FirstOrDefault(mb => mb.gameObject.name == (string)args[0]);
		if (receiver == null) return false;
		receiver.StartCoroutine(Report_(receiver.gameObject, (string)args[1]));
		return true;
	}

	static IEnumerator Report_(GameObject receiver, string methodName)
	{
		yield return null;
		receiver.SendMessage(methodName, "0,0", SendMessageOptions.DontRequireReceiver);
	}
}
