// Stand-in for the analytics plugin's tracker: it takes the hits and sends nothing.
public class GoogleAnalyticsV3
{
	static readonly GoogleAnalyticsV3 instance_ = new GoogleAnalyticsV3();

	/// <summary>
	/// Never null in this stub, unlike the plugin, which gives null until its scene object has
	/// woken.
	/// </summary>
	public static GoogleAnalyticsV3 getInstance()
	{
		return instance_;
	}

	public void StartSession()
	{
	}

	public void LogException(string exceptionDescription, bool isFatal)
	{
	}

	public void LogScreen(string screenName)
	{
	}

	public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
	{
	}

	public void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode)
	{
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
	}
}
