// Stand-in for the game's native Android activity: there is no device store to set up billing with.
public static class AndroidUnityActivity
{
	public static void IabSetup()
	{
	}
}
