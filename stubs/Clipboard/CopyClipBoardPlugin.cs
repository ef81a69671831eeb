// Stand-in for the native plugin that puts text on the device's clipboard. A headless run has no
// clipboard, so the text goes nowhere.
public static class CopyClipBoardPlugin
{
	public static void SetClipBoard(string text)
	{
	}
}
