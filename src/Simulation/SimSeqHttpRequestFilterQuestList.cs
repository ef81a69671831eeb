/*
 * Sends the quest filter request to a fixed URL with no form fields and maps the reply into
 * SimJsonFilterQuestList. Deserialize first copies any client_wait value into the shared static
 * SimSeqHttpRequestManager.client_wait, then maps the whole tree. cmdDummyServer instead runs a
 * dummy server sequence and takes its result. The Get methods report the stored result, or -1 and
 * an empty message when there is none.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFilterQuestList : SimSeqHttpRequestBase {
		private SimJsonFilterQuestList __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFilterQuestList() {
		}

		public SimJsonFilterQuestList jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/game/quest/FilterQuestList.do";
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
			if(wait != null) {
				SimSeqHttpRequestManager.client_wait = wait.intValue;
			}

			//JSON データ変換
			__jsonResult = SimJsonFilterQuestListSerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFilterQuestList(this)));
				phase++;
				break;
			case 1:
				// as yields null when the result is missing or of another type; GetResCode and
				// GetResStatus then return -1.
				__jsonResult = lastRequest.result as SimJsonFilterQuestList;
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
