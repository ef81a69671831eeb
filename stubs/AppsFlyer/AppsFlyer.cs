// Stand-in for the AppsFlyer plugin, an install-tracking service: it takes the events and sends nothing.
public static class AppsFlyer
{
	public static void trackEvent(string eventName, string eventValue)
	{
	}
}
