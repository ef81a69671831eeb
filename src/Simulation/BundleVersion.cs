using UnityEngine;

namespace Simulation {
/// <summary>
/// バンドル情報 (the values the app's build gives it): the bundle ID that the purchase config sends.
/// </summary>
public static class BundleVersion
{
	public static string GetBundleIdentifier()
	{
		return Application.bundleIdentifier;
	}
}
}
