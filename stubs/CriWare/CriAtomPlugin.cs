// Stand-in for the CRI sound middleware's library entry point: keeps whether the library is initialised.
public static class CriAtomPlugin
{
	public static bool isInitialized { get; private set; }

	public static void InitializeLibrary()
	{
		isInitialized = true;
	}

	public static void FinalizeLibrary()
	{
		isInitialized = false;
	}
}
