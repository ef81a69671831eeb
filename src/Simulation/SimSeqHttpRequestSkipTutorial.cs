/*
 * Sends the tutorial-skip request to its fixed URL with no extra fields and turns the response
 * into a SimJsonSkipTutorial, which the overridden accessors read.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// チュートリアル終了通知リクエスト.
	/// </summary>
	public class SimSeqHttpRequestSkipTutorial : SimSeqHttpRequestBase
	{
		/// <summary>
		/// チュートリアル終了通知結果.
		/// </summary>
		private SimJsonSkipTutorial __jsonResult;
		
		private SysCommandRequest request_;

		/// <summary>
		/// チュートリアル終了通知結果.
		/// </summary>
		public SimJsonSkipTutorial jsonResult { get { return __jsonResult; } }

		protected override string url { get{ return "/socialsv/game/tutorial/SkipTutorial.do"; } }

		protected override void setupField_( SysHttpRequest httpRequest ) {}
		
		/// <summary>
		/// Jsonテキストデータから、チュートリアル終了通知結果へデシリアライズする.
		/// </summary>
		protected override object Deserialize( string __jsonText )
		{
			SysJsonData objJson = SysJsonData.CreateFromJsonText( __jsonText );
			// client_wait is read from the parsed tree before the result is built, so the
			// manager's shared delay updates on each response that carries it.
			SysJsonData value = objJson.Find( "client_wait" );
			if ( value != null )
			{
				SimSeqHttpRequestManager.client_wait = value.intValue;
			}

			__jsonResult = SimJsonSkipTutorialSerializer.DeserializeJsonData( objJson );
			return __jsonResult;
		}
		
		/// <summary>
		/// ダミーサーバ処理.
		/// </summary>
		protected override void cmdDummyServer()
		{
			switch ( phase )
			{
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerSkipTutorial( this ) ) );
				phase++;
				break;
			case 1:
				// as leaves null if the dummy returns another type; GetResCode and GetResStatus
				// then report -1.
				__jsonResult = lastRequest.result as SimJsonSkipTutorial;
				Done( __jsonResult );
				break;
			}
		}

		/// <summary>
		/// レスポンスコードを返す.
		/// </summary>
		protected override int GetResCode()
		{
			// Returns -1 while no result has been parsed or set by the dummy path.
			if ( __jsonResult == null ) return -1;
			return __jsonResult.res;
		}

		/// <summary>
		/// エラーメッセージを返す.
		/// </summary>
		protected override string GetErrorMessage()
		{
			if ( __jsonResult == null ) return string.Empty;
			return __jsonResult.msg;
		}

		/// <summary>
		/// ステータスを取得する.
		/// </summary>
		protected override int GetResStatus()
		{
			if ( __jsonResult == null ) return -1;
			return __jsonResult.stat;
		}
	}
}
