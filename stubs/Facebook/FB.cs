// Stand-in for the Facebook SDK's entry point, a sign-in service. It initialises, but never signs
// anyone in: a login and a request dialog answer, on a later frame, that nobody is signed in.
using System;
using System.Collections.Generic;

public static class FB
{
	public static bool IsInitialized { get; private set; }

	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string UserId
	{
		get { return string.Empty; }
	}

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		IsInitialized = true;
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	// No sign-in service answers here: the sign-in fails as an error, as AppRequest does, a frame later.
	public static void Login(string scope, Action<FBResult> callback)
	{
		FBAnswer.Later(callback, new FBResult(string.Empty, "not signed in"));
	}

	public static void Logout()
	{
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
	{
		FBAnswer.Later(callback, new FBResult(string.Empty, "not signed in"));
	}
}
