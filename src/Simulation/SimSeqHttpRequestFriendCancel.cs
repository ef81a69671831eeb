/*
 * Sends a friend-cancel request with an optional fid form field and maps the reply into
 * SimJsonFriendCancel. Deserialize stores any client_wait in the shared
 * SimSeqHttpRequestManager.client_wait before mapping. In simulation, cmdDummyServer waits on a
 * dummy server in phase 0 and reads its result in phase 1. The Get methods return -1 or an empty
 * string until a result exists.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFriendCancel : SimSeqHttpRequestBase {
		private int __fid;
		/// <summary>
		/// Set by the fid setter, so setupField_ adds fid only after an assignment; fid = 0 sends
		/// "0", while leaving fid unassigned sends nothing.
		/// </summary>
		private bool __fid__set = false;

		private SimJsonFriendCancel __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFriendCancel() {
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

		public SimJsonFriendCancel jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/friend/FriendCancel.do";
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
			__jsonResult = SimJsonFriendCancelSerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendCancel(this)));
				phase++;
				break;
			case 1:
				// A result that is absent or of another type becomes null, which makes GetResCode
				// and GetResStatus return -1.
				__jsonResult = lastRequest.result as SimJsonFriendCancel;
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
