/*
 * Sends a friend-deny request with optional fid and friendList form fields and maps the reply into
 * SimJsonFriendDeny. Deserialize first copies any client_wait into the shared
 * SimSeqHttpRequestManager.client_wait. In simulation, cmdDummyServer starts a dummy server in
 * phase 0 and reads its result in phase 1. The Get methods fall back to -1 or an empty string
 * while no result is stored.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFriendDeny : SimSeqHttpRequestBase {
		private int __fid;
		/// <summary>
		/// Becomes true once fid is assigned, even if the value is 0, and makes setupField_ add the
		/// fid field.
		/// </summary>
		private bool __fid__set = false;
		
		private string __friendList;
		/// <summary>
		/// Becomes true once the friendList setter has run, and makes setupField_ add the
		/// friendList field.
		/// </summary>
		private bool __friendList__set = false;

		private SimJsonFriendDeny __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFriendDeny() {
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

		public string friendList {
			get {
				return __friendList;
			}
			set {
				__friendList = value;
				__friendList__set = true;
			}
		}

		public SimJsonFriendDeny jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/friend/FriendDeny.do";
			}
		}

		protected override void setupField_(SysHttpRequest httpRequest) {
			if(__fid__set) httpRequest.AddField("fid", __fid.ToString());
			// The two flags are independent, so either field, both or neither may be sent; for
			// example, setting only fid = 5 sends just fid=5.
			if(__friendList__set) httpRequest.AddField("friendList", __friendList.ToString());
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
			__jsonResult = SimJsonFriendDenySerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendDeny(this)));
				phase++;
				break;
			case 1:
				// A missing result or one of the wrong type becomes null, and the Get methods then
				// report -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonFriendDeny;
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
