using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// WebView ウィンドウ.
	/// Window size (Next) shows the page under the menu title until a menu or back button is
	/// pressed; dialog size (Open) shows it as a web view dialog and closes with it.
	/// </summary>
	public class SimWebViewWindow : SimWindowBase
	{
		string			url_;
		WebViewSize		size_;

		SimWindowInputResult inputResult_;

		public SimWebViewWindow( string title, string url, WebViewSize size )
		{
			menuTitle	= title;
			url_		= url;
			size_		= size;
		}

		/// <summary>
		/// Web基本データ(GameDef.WEB_URL_*)の開き方(openType)に従った遷移を作る.
		/// The browser type opens the page outside and returns null, as does an unknown id.
		/// </summary>
		public static SimWindowInputResult Create( int webId )
		{
			SimJsonWebBaseData data = SimBaseDataUtil.GetWebBaseData( webId );
			if( data == null ) {
				return null;
			}
			string title = SysTextData.GetText( "webview_info" );
			switch( data.openType ) {
			case GameDef.WEB_TYPE_WINDOW:
				return new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimWebViewWindow( title, data.url, WebViewSize.Window ) };
			case GameDef.WEB_TYPE_DIALOG:
				return new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = new SimWebViewWindow( title, data.url, WebViewSize.Dialog ) };
			case GameDef.WEB_TYPE_BROWSER:
				Application.OpenURL( data.url );
				break;
			}
			return null;
		}

		public override void cmdInput()
		{
			switch( phase ) {
			case 0:
				inputResult_ = null;
				if( size_ == WebViewSize.Dialog ) {
					WaitSequence( new SimSeqWebViewDialog( menuTitle, url_, size_ ) );
					phase = 100;
					break;
				}
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;

			case 1:
				inputResult_ = SimUIManager.inputResult;
				if( inputResult_ == null ) {
					return;
				}
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;

			case 100:
				// ダイアログを閉じたらウィンドウも閉じる
				Done( new SimWindowInputResult { changeType = SimWindowChangeType.Close } );
				break;
			}
		}
	}
}
