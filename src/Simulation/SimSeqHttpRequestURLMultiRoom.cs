/*
 * Defines the request that fetches room data for a URL multiplay ID. Only mid is sent, and only
 * after its setter has run. Deserialize copies any client_wait to SimSeqHttpRequestManager and
 * then parses the body with SimJsonURLMultiRoomSerializer. cmdDummyServer instead gets a default
 * response from SimSeqDummyServerURLMultiRoom over two phases. The stored result is exposed as
 * jsonResult and read by the status getters.
 */
namespace Simulation
{
    /// <summary>
    /// URLを使ったマルチプレイのルーム情報取得
    /// </summary>
    /// <remarks>
    /// エラー時は(jsonresult.res != 0)や(jsonresult.stat != 0)で処理を行う
    /// </remarks>
    public class SimSeqHttpRequestURLMultiRoom : SimSeqHttpRequestBase
    {
		private string __mid;
		private bool __mid__set;
        
        private SimJsonURLMultiRoom __jsonResult = null;
        
        private DRAROTEC.SysCommandRequest request_ = null;
		
		public SimSeqHttpRequestURLMultiRoom() 
        {
        }

		/// <summary>
		/// URLマルチID
		/// </summary>
		public string mid { set { __mid = value; __mid__set = true; } get { return __mid; } }

		/// <summary>
		/// 受け取ったJson文字列から生成した結果
		/// </summary>
		public SimJsonURLMultiRoom jsonResult { get { return __jsonResult; } }
        
		/// <summary>
		/// リクエストURL
		/// </summary>
		protected override string url { get { return "/socialsv/game/quest/URLMultiRoom.do"; } }

		/// <summary>
		/// リクエストのFieldを設定
		/// </summary>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // If mid was never assigned, no mid field is added and the form is sent without it.
            if (__mid__set)
            {
                httpRequest.AddField("mid", __mid.ToString());
            }
        }

		/// <summary>
		/// Json文字列からレスポンスデータへ変換する為の関数
		/// </summary>
		protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            
            DRAROTEC.SysJsonData __client_wait = __json.Find("client_wait");
            // A missing client_wait leaves the shared static at its previous value.
            if (__client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
            }
            __jsonResult = SimJsonURLMultiRoomSerializer.DeserializeJsonData(__json);
            return __jsonResult;
        }

		/// <summary>
		/// ダミーサーバのシミュレーション
		/// </summary>
		protected override void cmdDummyServer()
        {
            switch (this.phase)
            {
                case 0:
                    // Phase 0 starts the dummy server with this request and waits; the increment
                    // routes the next call to case 1.
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerURLMultiRoom(this)));
                    
                    ++phase;
                    break;
                case 1:
                    // A result of any other type becomes null through as, and the getters below
                    // fall back to -1 and an empty message.
                    __jsonResult = lastRequest.result as SimJsonURLMultiRoom;
                    Done(__jsonResult);
                    break;
            }
        }

		/// <summary>
		/// レスポンスから処理結果を取得するための関数(SimSeqHttpRequestBase.IsError用)
		/// </summary>
		protected override int GetResCode()
        {
            if ((__jsonResult == null))
            {
                // -1 lies outside the listed res codes and signals that no result is stored.
                return -1;
            }
            return __jsonResult.res;
        }

		/// <summary>
		/// レスポンスからエラーメッセージを取得するための関数(SimSeqHttpRequestBase.GetErrorMessage用)
		/// </summary>
		protected override string GetErrorMessage()
        {
            if ((__jsonResult == null))
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }
        
        protected override int GetResStatus()
        {
            if ((__jsonResult == null))
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}
