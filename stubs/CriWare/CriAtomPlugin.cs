// Stand-in for the CRI sound middleware's library entry point: no sound library is loaded, so there is nothing to set up or release.
public static class CriAtomPlugin
{
	public static void InitializeLibrary()
	{
	}

	public static void FinalizeLibrary()
	{
	}
}
