// Stand-in for the push-notification plugin: the device is never registered, so nothing is pushed.
public static class PnoteHandler
{
	public static void InitGUID(string guid)
	{
	}
}
