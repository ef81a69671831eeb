/*
 * Defines the request that starts a URL multiplay quest. Callers set mid and clientRec, and
 * setupField_ puts only the ones that were set into the form. Deserialize records any client_wait
 * on SimSeqHttpRequestManager and then parses the body with SimJsonURLMultiBattleStartSerializer.
 * cmdDummyServer instead gets the response from SimSeqDummyServerURLMultiBattleStart over two
 * phases. The result held in __jsonResult backs jsonResult and the three status getters.
 */
namespace Simulation
{
    /// <summary>
    /// URLを使ったマルチプレイのクエストの開始
    /// </summary>
    /// <remarks>
    /// エラー時は(jsonresult.res != 0)や(jsonresult.stat != 0)で処理を行う
    /// </remarks>
    public class SimSeqHttpRequestURLMultiBattleStart : SimSeqHttpRequestBase
    {
		private string __mid;
		/// <summary>
		/// Each __set flag is raised by its property setter and never cleared here, so a field is
		/// sent once assigned, even if it is assigned its default; an explicit clientRec of 0 is
		/// still sent as "0".
		/// </summary>
		private bool __mid__set;
		private int __clientRec;
		private bool __clientRec__set;
        
        private SimJsonURLMultiBattleStart __jsonResult = null;
        
        private DRAROTEC.SysCommandRequest request_ = null;
		
		public SimSeqHttpRequestURLMultiBattleStart() 
        {
        }

		/// <summary>
		/// URLマルチID
		/// </summary>
		public string mid { set { __mid = value; __mid__set = true; } get { return __mid; } }

		/// <summary>
		/// バトルの結果
		/// </summary>
		public int clientRec { set { __clientRec = value; __clientRec__set = true; } get { return __clientRec; } }

		/// <summary>
		/// 受け取ったJson文字列から生成した結果
		/// </summary>
		public SimJsonURLMultiBattleStart jsonResult { get { return __jsonResult; } }
        
		/// <summary>
		/// リクエストURL
		/// </summary>
		protected override string url { get { return "/socialsv/game/quest/URLMultiBattleStart.do"; } }

		/// <summary>
		/// リクエストのFieldを設定
		/// </summary>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__mid__set)
            {
                httpRequest.AddField("mid", __mid.ToString());
            }
            if (__clientRec__set)
            {
                httpRequest.AddField("clientRec", __clientRec.ToString());
            }
        }

		/// <summary>
		/// Json文字列からレスポンスデータへ変換する為の関数
		/// </summary>
		protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            
            DRAROTEC.SysJsonData __client_wait = __json.Find("client_wait");
            // When client_wait is missing, the shared static keeps its earlier value.
            if (__client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
            }
            __jsonResult = SimJsonURLMultiBattleStartSerializer.DeserializeJsonData(__json);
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
                    // Phase 0 hands this request to the dummy server and waits; the increment
                    // sends the next call to case 1.
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerURLMultiBattleStart(this)));
                    
                    ++phase;
                    break;
                case 1:
                    // If the result is not a SimJsonURLMultiBattleStart, as yields null, and
                    // GetResCode and GetResStatus return -1.
                    __jsonResult = lastRequest.result as SimJsonURLMultiBattleStart;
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
                // -1 is outside the codes listed for res (0, 99, 401, 403), marking that no
                // response has been stored yet.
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
