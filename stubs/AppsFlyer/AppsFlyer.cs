// Stand-in for the install-tracking plugin's entry point: it takes the events and sends nothing.
public static class AppsFlyer
{
	public static void trackEvent(string eventName, string eventValue)
	{
	}
}
