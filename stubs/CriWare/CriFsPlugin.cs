// Stand-in for the CRI file-system middleware's plugin: reports how many retries its loader made.
// Install requests here never retry, so the count is 0.
public static class CriFsPlugin
{
	public static uint criFsLoader_GetRetryCount()
	{
		return 0;
	}
}
