/*
 * Defines the tutorial battle result request, which sends no form fields. A real response is
 * parsed by Deserialize, which first copies any client_wait value to the shared
 * SimSeqHttpRequestManager and then builds the typed result. cmdDummyServer instead runs
 * SimSeqDummyServerTutorialBattleResult in two phases. The stored __jsonResult feeds GetResCode,
 * GetErrorMessage and GetResStatus, which fall back to -1, an empty string and -1 until a result
 * exists.
 */
namespace Simulation
{
    /// <summary>
    /// チュートリアルバトルの報酬受け取り
    /// </summary>
    public class SimSeqHttpRequestTutorialBattleResult : SimSeqHttpRequestBase
    {
        private SimJsonTutorialBattleResult __jsonResult = null;
        
        private DRAROTEC.SysCommandRequest request_ = null;
		
		public SimSeqHttpRequestTutorialBattleResult() 
        {
        }

		/// <summary>
		/// 受け取ったJson文字列から生成した結果
		/// </summary>
		public SimJsonTutorialBattleResult jsonResult { get { return __jsonResult; } }
        
		/// <summary>
		/// リクエストURL
		/// </summary>
		protected override string url { get { return "/socialsv/game/tutorial/TutorialBattleResult.do"; } }

		/// <summary>
		/// リクエストのFieldを設定
		/// </summary>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

		/// <summary>
		/// Json文字列からレスポンスデータへ変換する為の関数
		/// </summary>
		protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            
            DRAROTEC.SysJsonData __client_wait = __json.Find("client_wait");
            // client_wait is optional. When it is absent the manager's static value is left as it
            // was, so it can carry over from an earlier request.
            if (__client_wait != null)
            {
                SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
            }
            __jsonResult = SimJsonTutorialBattleResultSerializer.DeserializeJsonData(__json);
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
                    // Phase 0 starts the dummy server with this request and waits on it; advancing
                    // phase routes the next cmdDummyServer call to case 1.
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerTutorialBattleResult(this)));
                    
                    ++phase;
                    break;
                case 1:
                    // The as cast gives null if the result is not a SimJsonTutorialBattleResult;
                    // GetResCode and GetResStatus then report -1.
                    __jsonResult = lastRequest.result as SimJsonTutorialBattleResult;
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
