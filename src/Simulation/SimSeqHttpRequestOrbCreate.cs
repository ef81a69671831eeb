/*
 * Sends the orb-creation call and, in dummy mode, answers it locally. SimSeqHttpRequestOrbCreate
 * posts orbId when assigned and copies any client_wait into SimSeqHttpRequestManager. It then
 * parses the reply through SimJsonOrbCreateSerializer and exposes the result via jsonResult and
 * the three status getters. SimSeqDummyServerOrbCreate finishes immediately with a new, empty
 * SimJsonOrbCreate.
 */
namespace Simulation {
	//!< ダミーサーバーのリクエスト処理
	public class SimSeqDummyServerOrbCreate : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestOrbCreate request_ = null;
		//---------------------------------------------------------------------
		//!< コンストラクター
		public SimSeqDummyServerOrbCreate(SimSeqHttpRequestOrbCreate request)
		{
			request_ = request;
		}
		
		//---------------------------------------------------------------------
		//!< 初期化
		protected override void cmdEntry() {
			var response = new SimJsonOrbCreate();
			Done(response);
		}
	}
}

namespace Simulation {
	//! オーブ：オーブ作成

	public class SimSeqHttpRequestOrbCreate : SimSeqHttpRequestBase {
		//-----------------------------------------------------
		 //< オーブのID
		private int __orbId; //!< オーブのIDの実体
		private	bool	__orbId__set=false;
		private DRAROTEC.SysCommandRequest request_ = null;
		//---------------------------------------------------------------------
		//!< オーブのID
		public int orbId {
			get { return __orbId; }
			set { __orbId = value; __orbId__set = true; }
		}
		
		//! オーブ：オーブ作成
		public SimSeqHttpRequestOrbCreate() {
		}
		
		//-----------------------------------------------------
		private SimJsonOrbCreate __jsonResult;
		public SimJsonOrbCreate jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}
		//-----------------------------------------------------
		protected override string url { 
			get { return @"/socialsv/game/equip/OrbCreate.do"; }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			// The flag matters because orbId is an int: assigning 0 sends orbId=0, while never
			// assigning it sends no field, though both leave __orbId at 0.
			if (__orbId__set) { 
				httpRequest.AddField("orbId", __orbId.ToString()); 
			}
		}
		protected override object Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			{
				var data = jsonData.Find("client_wait");
				if (data != null) {
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			// jsonResult is set here, before returning, so the status getters can read it
			// afterwards.
			__jsonResult = SimJsonOrbCreateSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		//-----------------------------------------------------
		//!< ダミーサーバー
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbCreate(this)));
				++phase;
				break;
			case 1:
				// Adopts the dummy server's result. A result that is not a SimJsonOrbCreate
				// becomes null, and the getters fall back to -1 or an empty string.
				__jsonResult = lastRequest.result as SimJsonOrbCreate;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if (__jsonResult == null) {
				return string.Empty;
			}
			return __jsonResult.msg;
		}
		protected override int GetResStatus() {
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.stat;
		}
	}
}
