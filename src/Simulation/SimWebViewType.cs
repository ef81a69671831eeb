namespace Simulation
{
	// WebView の種類 (webBaseData の ID)
	public class SimWebViewType
	{
		// 位置情報のヘルプ
		public const int LocationInfo = GameDef.WEB_URL_HELP_LOCATION;
	}
}
