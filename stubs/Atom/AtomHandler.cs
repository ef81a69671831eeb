// Stand-in for the referral-link plugin that reads the link the app was opened with. A headless
// run is opened by no link: the analysis is over at once and stores no link.
public static class AtomHandler
{
	public static bool AnalyzeCustomScheme()
	{
		return true;
	}

	public static bool IsReady()
	{
		return true;
	}
}
