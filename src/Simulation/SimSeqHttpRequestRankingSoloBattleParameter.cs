namespace Simulation
{
	///<summary>
	///鏡像バトルのパラメータを取得
	///</summary>
	public class SimSeqHttpRequestRankingSoloBattleParameter : SimSeqHttpRequestBase
	{
		///<summary>
		///クエストID
		///</summary>
		private int __questId;
		///<summary>
		///クエストID
		///</summary>
		private bool __questId__set = false;
		///<summary>
		///助っ人としてバトルパラメータを生成するユーザーのID
		///</summary>
		private int __helperUserId;
		///<summary>
		///助っ人としてバトルパラメータを生成するユーザーのID
		///</summary>
		private bool __helperUserId__set = false;
		///<summary>
		///デッキ番号
		///</summary>
		private int __deckNo;
		///<summary>
		///デッキ番号
		///</summary>
		private bool __deckNo__set = false;

		///<summary>
		///JSONのデータ
		///</summary>
		private SimJsonRankingSoloBattleParameter __jsonResult = null;
		///<summary>
		///クエストID
		///</summary>
		public int questId { get { return __questId; } set { __questId = value; __questId__set = true; } }
		///<summary>
		///助っ人としてバトルパラメータを生成するユーザーのID
		///</summary>
		public int helperUserId { get { return __helperUserId; } set { __helperUserId = value; __helperUserId__set = true; } }
		///<summary>
		///デッキ番号
		///</summary>
		public int deckNo { get { return __deckNo; } set { __deckNo = value; __deckNo__set = true; } }
		///<summary>
		///JSONのデータ
		///</summary>
		public SimJsonRankingSoloBattleParameter jsonResult { get {return __jsonResult;} }
		///<summary>
		///URLを取得
		///</summary>
		///<return>URL</return>
		protected override string url { get { return "/socialsv/game/quest/RankingSoloBattleParameter.do"; } }
		private DRAROTEC.SysCommandRequest request_;
		

		///<summary>
		///パラメータ設定
		///</summary>
		///<param name="httpRequest">httpRequest</param>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			// Each field is sent only once its setter has run, so an unset parameter is left out
			// of the request rather than sent as 0.
			if(__questId__set)
			{
				httpRequest.AddField("questId", __questId.ToString());
			}
			if(__helperUserId__set)
			{
				httpRequest.AddField("helperUserId", __helperUserId.ToString());
			}
			if(__deckNo__set)
			{
				httpRequest.AddField("deckNo", __deckNo.ToString());
			}
		}

		///<summary>
		///デシリアライズ
		///</summary>
		///<param name="__jsonText">Jsonでの入力</param>
		///<return>出力データ</return>
		protected override object Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// When client_wait is present, it overwrites the shared
			// SimSeqHttpRequestManager.client_wait for every request, not just this one.
			DRAROTEC.SysJsonData wait_ = __json.Find("client_wait");
			if(wait_ != null)
			{
				SimSeqHttpRequestManager.client_wait = wait_.intValue;
			}
			// The whole response object is handed to the serializer, so client_wait must have been
			// removed by Find for VerifyEmptyObject to pass; this depends on Find's behaviour.
			__jsonResult = SimJsonRankingSoloBattleParameterSerializer.DeserializeJsonData(__json);
			return __jsonResult;
		}
		///<summary>
		///ダミーサーバーコマンド
		///</summary>
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			// Phase 0 starts the dummy server and waits for it; phase 1 runs once that sequence
			// has finished and picks up its result.
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRankingSoloBattleParameter(this)));
				phase++;
				break;
			case 1:
				// If the result has a different type, the "as" cast gives null, and the status
				// getters then return -1 or an empty string.
				__jsonResult = lastRequest.result as SimJsonRankingSoloBattleParameter;
				Done(__jsonResult);
				break;
			}
		}
		///<summary>
		///レスポンスからresultを取り出す
		///</summary>
		///<return>取得したResultCode</return>
		protected override int GetResCode()
		{
		  // -1 means no response was parsed, as opposed to a res value sent by the server.
		  if (__jsonResult == null)
		  {
		    return -1;
		  }
			return __jsonResult.res;
		}
		///<summary>
		///レスポンスからエラーコードを取り出す
		///</summary>
		///<return>取得したエラーコード</return>
		protected override string GetErrorMessage()
		{
		  if (__jsonResult == null)
		  {
		    return string.Empty;
		  }
			return __jsonResult.msg;
		}
    ///<summary>
    ///レスポンスからresultを取り出す
    ///</summary>
    ///<return>取得したResultCode</return>
		protected override int GetResStatus()
		{
		  if (__jsonResult == null)
		  {
		    return -1;
		  }
			return __jsonResult.stat;
		}
	}
}
