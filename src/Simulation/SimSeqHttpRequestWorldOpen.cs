/*
 * Defines the world-open HTTP request. It posts worldId only when set, parses the reply into
 * SimJsonWorldOpen, and exposes res, msg and stat for the base class's result checks. With a dummy
 * server, cmdDummyServer runs SimSeqDummyServerWorldOpen over two phases and takes its result
 * instead.
 */
using DRAROTEC;
namespace Simulation {
	public class SimSeqHttpRequestWorldOpen : SimSeqHttpRequestBase
	{
		private	DRAROTEC.SysCommandRequest	request_;

		// 取得したいワールドのID
		private int __worldId;
		/// <summary>
		/// Tracks whether worldId was assigned, so an unset ID is left out of the form rather than
		/// sent as 0.
		/// </summary>
		private bool __worldId__set;
		public int worldId {
			get { return __worldId; }
			set { __worldId = value; __worldId__set = true; } }

			/// Jsonデータツリー.
			private SimJsonWorldOpen	__jsonResult;	//SimJsonWorldOpen
		public SimJsonWorldOpen jsonResult { get { return __jsonResult; } }

		/// リクエストURL.
		protected override string	url { get { return "/socialsv/game/quest/WorldOpen.do"; } }

		/// フィールドを設定.
		protected override void	setupField_(SysHttpRequest httpRequest)
		{
			//////パラムによるフォームフィールドの設定//////
			///リクエストパラメータ
			// __worldIdが設定済みの時はフィールドに送る.
			if (__worldId__set) {
				httpRequest.AddField("worldId", __worldId.ToString());
			}
		}

		protected override object	Deserialize(string __jsonText) {
			SysJsonData data = SysJsonData.CreateFromJsonText(__jsonText);

			{ //////// client_wait は、SimSeqHttpRequestManager.client_waitに格納しておく ////////
				// client_wait is read before the normal deserialization and, when present, stored
				// globally in SimSeqHttpRequestManager.
				SysJsonData childData = data.Find("client_wait");
				if (childData != null) {
					SimSeqHttpRequestManager.client_wait = childData.intValue;
				}
			}

			__jsonResult = SimJsonWorldOpenSerializer.DeserializeJsonData(data);
			return __jsonResult;
		}

		/// 開始シーケンス(ダミーサーバ用)
		protected override void	cmdDummyServer()
		{
			switch (phase) {
				case 0: {
						WaitSequence(setupDummyServer_(new SimSeqDummyServerWorldOpen (this)));
						phase++;
					}break;
				case 1: {
						__jsonResult = lastRequest.result as SimJsonWorldOpen;
						Done(__jsonResult);
					}break;
				}
		}
		/// 結果コード取得.
		protected override int GetResCode()
		{
			// Until a reply is parsed, the result code and status report -1 and the message is
			// empty.
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.res;
		}
		/// エラーメッセージ取得.
		protected override string	GetErrorMessage()
		{
			if (__jsonResult == null) {
				return string.Empty;
			}
			return __jsonResult.msg;
		}

		protected override int GetResStatus()
		{
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.stat;
		}
	}
}
