/*
 * Opens URLs through an Android Java plugin whose instance is fetched once and cached; the
 * check-then-open path runs the check before opening.
 */
using UnityEngine;

public class ExternalBrowser
{
	private static AndroidJavaObject sm_AndroidPlugin			= null;
	private static AndroidJavaObject AndroidPlugin {
		get {
			// Built on first access only, so every later call reuses the same Java object.
			if( sm_AndroidPlugin == null ) {
				AndroidJavaClass wrapper = new AndroidJavaClass( "com.dorbetor.lanvania.dev.plugin.application.ActivityStarter" );
				sm_AndroidPlugin = wrapper.CallStatic<AndroidJavaObject>( "Instance" );
			}
			return sm_AndroidPlugin;
		}
	}

	public static bool OpenURL( string url )
	{
		Debug.Log( "OpenURL: " + url );
		AndroidPlugin.Call( "openURL", url );

		return true;
	}

	public static bool CanOpenURL( string url )
	{
		Debug.Log( "CanOpenURL: " + url );
		return true;
	}

	public static bool SafeOpenURL( string url )
	{
		// A failed check returns false without reaching the plugin.
		if( CanOpenURL( url ) == false ) {
			return false;
		}
		return OpenURL( url );
	}
}
