// Stand-in for the Facebook SDK's receiver of the sign-in service's answers: the service answers on
// a later frame, never inside the call, so FB hands each answer to one of these objects, which
// delivers it in its first Update and goes.
using System;
using UnityEngine;

public class FBAnswer : MonoBehaviour
{
	Action<FBResult> callback_;
	FBResult result_;

	public static void Later(Action<FBResult> callback, FBResult result)
	{
		if (callback == null) return;
		var go = new GameObject("FBAnswer");
		DontDestroyOnLoad(go);
		var answer = go.AddComponent<FBAnswer>();
		answer.callback_ = callback;
		answer.result_ = result;
	}

	void Update()
	{
		Destroy(gameObject);
		callback_(result_);
	}
}
