namespace Simulation
{
	///<summary>
	///リージョンクエストリスト情報取得
	///</summary>
	public class SimSeqHttpRequestRegionQuestList : SimSeqHttpRequestBase
	{
		///<summary>
		///X軸座標
		///</summary>
		private float __pos_x;
		///<summary>
		///X軸座標
		///</summary>
		private bool __pos_x__set = false;
		///<summary>
		///Y軸座標
		///</summary>
		private float __pos_y;
		///<summary>
		///Y軸座標
		///</summary>
		private bool __pos_y__set = false;

		///<summary>
		///JSONのデータ
		///</summary>
		private SimJsonRegionQuestList __jsonResult = null;
		///<summary>
		///X軸座標
		///</summary>
		public float pos_x { get { return __pos_x; } set { __pos_x = value; __pos_x__set = true; } }
		///<summary>
		///Y軸座標
		///</summary>
		public float pos_y { get { return __pos_y; } set { __pos_y = value; __pos_y__set = true; } }
		///<summary>
		///JSONのデータ
		///</summary>
		public SimJsonRegionQuestList jsonResult { get {return __jsonResult;} }
		///<summary>
		///URLを取得
		///</summary>
		///<return>URL</return>
		protected override string url { get { return "/socialsv/game/quest/RegionQuestList.do"; } }
		private DRAROTEC.SysCommandRequest request_;
		

		///<summary>
		///パラメータ設定
		///</summary>
		///<param name="httpRequest">httpRequest</param>
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			// Coordinates are sent only after the setter has run, so 0 is never sent as a default.
			if(__pos_x__set)
			{
				// The invariant culture is used so the decimal separator is always a period,
				// whatever the device locale.
				httpRequest.AddField("pos_x", __pos_x.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			if(__pos_y__set)
			{
				httpRequest.AddField("pos_y", __pos_y.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
			// When present, client_wait replaces the process-wide
			// SimSeqHttpRequestManager.client_wait value.
			DRAROTEC.SysJsonData wait_ = __json.Find("client_wait");
			if(wait_ != null)
			{
				SimSeqHttpRequestManager.client_wait = wait_.intValue;
			}
			__jsonResult = SimJsonRegionQuestListSerializer.DeserializeJsonData(__json);
			return __jsonResult;
		}
		///<summary>
		///ダミーサーバーコマンド
		///</summary>
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			// Phase 0 starts the dummy server and moves on; phase 1 collects the result once the
			// wait has finished.
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRegionQuestList(this)));
				phase++;
				break;
			case 1:
				// If the result is not a SimJsonRegionQuestList, this is null, and GetResCode and
				// GetResStatus then return -1.
				__jsonResult = lastRequest.result as SimJsonRegionQuestList;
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
		  // -1 marks a missing parsed response, as distinct from a res value received from the
		  // server.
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
