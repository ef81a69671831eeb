// Stand-in for the CRI file-system middleware's utility functions: starts the copy of a file.
public static class CriFsUtility
{
	public static CriFsInstallRequest Install(string srcPath, string dstPath)
	{
		return new CriFsInstallRequest(srcPath, dstPath);
	}
}
