/*
 * Sends the orb-equip call and, in dummy mode, answers it locally. SimSeqHttpRequestOrbEquip posts
 * the equip string only when it was assigned. After updating the shared client_wait, it parses the
 * reply into a SimJsonOrbEquip via SimJsonOrbEquipSerializer and keeps that object for jsonResult
 * and the status getters. SimSeqDummyServerOrbEquip completes at once with a new SimJsonOrbEquip.
 */
namespace Simulation {
	//!< ダミーサーバーのリクエスト処理
	public class SimSeqDummyServerOrbEquip : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestOrbEquip request_ = null;
		//---------------------------------------------------------------------
		//!< コンストラクター
		public SimSeqDummyServerOrbEquip(SimSeqHttpRequestOrbEquip request)
		{
			request_ = request;
		}
		
		//---------------------------------------------------------------------
		//!< 初期化
		protected override void cmdEntry() {
			var response = new SimJsonOrbEquip();
			Done(response);
		}
	}
}

namespace Simulation {
	//! オーブ：オーブ装着

	public class SimSeqHttpRequestOrbEquip : SimSeqHttpRequestBase {
		//-----------------------------------------------------
		 //< オーブのカンマ区切りユニーク名
		private string __equip; //!< オーブのカンマ区切りユニーク名の実体
		private	bool	__equip__set=false;
		private DRAROTEC.SysCommandRequest request_ = null;
		//---------------------------------------------------------------------
		//!< オーブのカンマ区切りユニーク名
		public string equip {
			get { return __equip; }
			set { __equip = value; __equip__set = true; }
		}
		
		//! オーブ：オーブ装着
		public SimSeqHttpRequestOrbEquip() {
		}
		
		//-----------------------------------------------------
		private SimJsonOrbEquip __jsonResult;
		public SimJsonOrbEquip jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}
		//-----------------------------------------------------
		protected override string url { 
			get { return @"/socialsv/game/equip/OrbEquip.do"; }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__equip__set) { 
				// The string is forwarded as given; nothing here splits, trims or checks the
				// comma-separated list.
				httpRequest.AddField("equip", __equip.ToString()); 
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
			__jsonResult = SimJsonOrbEquipSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		//-----------------------------------------------------
		//!< ダミーサーバー
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				// Phase 0 runs the dummy server as a sub-sequence and advances phase, so the next
				// call falls into case 1 once the wait is over.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbEquip(this)));
				++phase;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonOrbEquip;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// A null result, whether from no reply yet or a failed as cast, gives -1; otherwise
			// res comes straight from the parsed reply.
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
