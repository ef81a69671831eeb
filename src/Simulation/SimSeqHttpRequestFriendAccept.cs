/*
 * Sends a friend-accept request with an optional fid form field and maps the reply into
 * SimJsonFriendAccept. Deserialize copies any client_wait value into the shared
 * SimSeqHttpRequestManager.client_wait before mapping, so that value is already set if the mapping
 * then fails. In simulation, cmdDummyServer runs a two-phase sequence with a dummy server instead.
 * The Get methods fall back to -1 or an empty string while no result is stored.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFriendAccept : SimSeqHttpRequestBase {
		private int __fid;
		/// <summary>
		/// Tracks whether fid was assigned, so setupField_ sends it only then: setting fid to 0
		/// still sends "0", while never setting it sends no field.
		/// </summary>
		private bool __fid__set = false;

		private SimJsonFriendAccept __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFriendAccept() {
		}

		public int fid {
			get {
				return __fid;
			}
			set {
				__fid = value;
				__fid__set = true;
			}
		}

		public SimJsonFriendAccept jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/friend/FriendAccept.do";
			}
		}

		protected override void setupField_(SysHttpRequest httpRequest) {
			if(__fid__set) httpRequest.AddField("fid", __fid.ToString());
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
			__jsonResult = SimJsonFriendAcceptSerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendAccept(this)));
				phase++;
				break;
			case 1:
				// A missing result or one of the wrong type becomes null here, and the Get methods
				// then report -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonFriendAccept;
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
