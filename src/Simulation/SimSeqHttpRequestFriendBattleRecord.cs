/*
 * Sends the friend battle record request with no form fields and maps the reply into
 * SimJsonFriendBattleRecord. Deserialize copies any client_wait into the shared
 * SimSeqHttpRequestManager.client_wait, then stores the mapped result. In simulation, phase 0 of
 * cmdDummyServer starts the dummy server and phase 1 takes its result. The Get methods read res,
 * msg and stat from that stored result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFriendBattleRecord : SimSeqHttpRequestBase {
		private SimJsonFriendBattleRecord __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFriendBattleRecord() {
		}

		public SimJsonFriendBattleRecord jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/friend/FriendBattleRecord.do";
			}
		}

		protected override void setupField_(SysHttpRequest httpRequest) {
		}


		protected override object Deserialize(string __jsonText) {
			SysJsonData     jsonData; 
			SysJsonData     wait; 

			jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			
			//通信の待機時間
			wait = jsonData.Find("client_wait");
			// client_wait is optional; when it is absent, the shared value keeps whatever an
			// earlier response set.
			if(wait != null) {
				SimSeqHttpRequestManager.client_wait = wait.intValue;
			}

			//JSON データ変換
			__jsonResult = SimJsonFriendBattleRecordSerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendBattleRecord(this)));
				phase++;
				break;
			case 1:
				// If the result is null or not a SimJsonFriendBattleRecord, the Get methods return
				// -1 or an empty string.
				__jsonResult = lastRequest.result as SimJsonFriendBattleRecord;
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
