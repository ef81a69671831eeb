// Stand-in for the CRI middleware's common settings: where its bundled files are read from.
public static class CriWare
{
	public static string streamingAssetsPath
	{
		get { return UnityEngine.Application.streamingAssetsPath; }
	}
}
