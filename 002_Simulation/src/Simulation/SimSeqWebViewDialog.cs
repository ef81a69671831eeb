using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// WebView ダイアログ
	/// ページを表示するネイティブの WebView はこの環境にないので、タイトルとページのアドレスを
	/// メッセージダイアログで出し、押されたボタンの番号(1から)で終わる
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
