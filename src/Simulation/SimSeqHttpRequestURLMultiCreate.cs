/*
 * Builds the request that creates a URL multiplay link. Eight optional properties each pair a
 * value with a flag, and setupField_ sends only the flagged ones as text form fields, in a fixed
 * order. Responses come either from Deserialize, which updates
 * SimSeqHttpRequestManager.client_wait and then parses through SimJsonURLMultiCreateSerializer, or
 * from SimSeqDummyServerURLMultiCreate in the two-phase cmdDummyServer. Whichever path runs stores
 * __jsonResult, which the error and status getters read.
 */
namespace Simulation
{
    /// <summary>
    /// URLを使ったマルチプレイのURL作成
    /// </summary>
    /// <remarks>
    /// エラー時は(jsonresult.res != 0)や(jsonresult.stat != 0)で処理を行う
    /// </remarks>
    public class SimSeqHttpRequestURLMultiCreate : SimSeqHttpRequestBase
    {
		private int __questId;
		/// <summary>
		/// The flag is set only by the questId setter, so it tells a questId assigned 0 apart from
		/// one never assigned; the same holds for every __set field below.
		/// </summary>
		private bool __questId__set;
		private int __deckNo;
		private bool __deckNo__set;
		private int __rec;
		private bool __rec__set;
		private int __invite;
		private bool __invite__set;
		private string __campaign_id;
		private bool __campaign_id__set;
		private int __platform;
		/// <summary>
		/// Nothing here checks platform against the values its summary lists; any int is sent as
		/// given.
		/// </summary>
		private bool __platform__set;
		private int __isPassword;
		private bool __isPassword__set;
		private int __password;
		private bool __password__set;
        
        private SimJsonURLMultiCreate __jsonResult = null;
        
        private DRAROTEC.SysCommandRequest request_ = null;
		
		public SimSeqHttpRequestURLMultiCreate() 
        {
        }

		/// <summary>
		/// クエストのID
		/// </summary>
		public int questId { set { __questId = value; __questId__set = true; } get { return __questId; } }

		/// <summary>
		/// deckのID
		/// </summary>
		public int deckNo { set { __deckNo = value; __deckNo__set = true; } get { return __deckNo; } }

		/// <summary>
		/// 救援可否
		/// </summary>
		public int rec { set { __rec = value; __rec__set = true; } get { return __rec; } }

		/// <summary>
		/// 能動招待か受動招待かを見るための（能動なら1）
		/// </summary>
		public int invite { set { __invite = value; __invite__set = true; } get { return __invite; } }

		/// <summary>
		/// キャンペーン
		/// </summary>
		public string campaign_id { set { __campaign_id = value; __campaign_id__set = true; } get { return __campaign_id; } }

		/// <summary>
		/// プラットフォーム(android:2 / ios:3)
		/// </summary>
		public int platform { set { __platform = value; __platform__set = true; } get { return __platform; } }

		/// <summary>
		/// パスワード有効確認
		/// </summary>
		public int isPassword { set { __isPassword = value; __isPassword__set = true; } get { return __isPassword; } }

		/// <summary>
		/// パスワード
		/// </summary>
		public int password { set { __password = value; __password__set = true; } get { return __password; } }

		/// <summary>
		/// 受け取ったJson文字列から生成した結果
		/// </summary>
		public SimJsonURLMultiCreate jsonResult { get { return __jsonResult; } }
        
		/// <summary>
		/// リクエストURL
		/// </summary>
		protected override string url { get { return "/socialsv/game/quest/URLMultiCreate.do"; } }

		/// <summary>
		/// リクエストのFieldを設定
		/// </summary>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // Fields appear in the form in this order whenever they are set. For example, with
            // only questId 101 and rec 1 assigned, the form gets questId="101" and rec="1" and
            // nothing else.
            if (__questId__set)
            {
                httpRequest.AddField("questId", __questId.ToString());
            }
            if (__deckNo__set)
            {
                httpRequest.AddField("deckNo", __deckNo.ToString());
            }
            if (__rec__set)
            {
                httpRequest.AddField("rec", __rec.ToString());
            }
            if (__invite__set)
            {
                httpRequest.AddField("invite", __invite.ToString());
            }
            if (__campaign_id__set)
            {
                // campaign_id is already a string, so ToString returns it unchanged.
                httpRequest.AddField("campaign_id", __campaign_id.ToString());
            }
            if (__platform__set)
            {
                httpRequest.AddField("platform", __platform.ToString());
            }
            if (__isPassword__set)
            {
                httpRequest.AddField("isPassword", __isPassword.ToString());
            }
            if (__password__set)
            {
                httpRequest.AddField("password", __password.ToString());
            }
        }

		/// <summary>
		/// Json文字列からレスポンスデータへ変換する為の関数
		/// </summary>
		protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            
            DRAROTEC.SysJsonData __client_wait = __json.Find("client_wait");
            if (__client_wait != null)
            {
                // The value is written to a static on SimSeqHttpRequestManager, so it is shared by
                // all requests rather than kept on this one; without the key it stays unchanged.
                SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
            }
            __jsonResult = SimJsonURLMultiCreateSerializer.DeserializeJsonData(__json);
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
                    // Phase 0 builds the dummy server around this request and waits for it; the
                    // increment makes the following call take case 1.
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerURLMultiCreate(this)));
                    
                    ++phase;
                    break;
                case 1:
                    // The as cast turns any other result type into null, after which GetResCode
                    // and GetResStatus give -1 and GetErrorMessage gives an empty string.
                    __jsonResult = lastRequest.result as SimJsonURLMultiCreate;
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
                // -1 is not among the res codes the response type lists, so it marks a missing
                // result rather than a server answer.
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
