// Stand-in for the native web view dialog: no page is shown; the title and the page's address show in a
// message dialog, which ends with the number (from 1) of the button pressed.
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// WebView ダイアログ
	/// </summary>
	public class SimSeqWebViewDialog : SimSeqMessageDialog
	{
		// コンストラクタ (ボタン指定がなければ「とじる」のみ)
		public SimSeqWebViewDialog(string title, string url, WebViewSize size, params SimDialogButtonInfo[] buttons)
			: base(title, url, button_(buttons, 0) ?? SimDialogButtonInfo.Close, button_(buttons, 1), button_(buttons, 2))
		{
		}
		public SimSeqWebViewDialog(string title, string url, bool isLocal, WebViewSize size)
			: this(title, url, size)
		{
		}

		private static SimDialogButtonInfo button_(SimDialogButtonInfo[] buttons, int index)
		{
			return (buttons != null && index < buttons.Length) ? buttons[index] : null;
		}
	}
}
