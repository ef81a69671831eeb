/*
 * Sends a friend-favorite request with an optional fid form field and maps the reply into
 * SimJsonFriendFavorite. Deserialize stores any client_wait in the shared
 * SimSeqHttpRequestManager.client_wait before it maps the tree. In simulation, cmdDummyServer runs
 * a dummy server in phase 0 and collects its result in phase 1. The Get methods read the stored
 * result, or return -1 or an empty string without one.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestFriendFavorite : SimSeqHttpRequestBase {
		private int __fid;
		/// <summary>
		/// Set by the fid setter so that setupField_ sends fid only after an assignment; an
		/// explicit 0 is sent as "0", while an unset fid is omitted.
		/// </summary>
		private bool __fid__set = false;

		private SimJsonFriendFavorite __jsonResult;

		/**  通信を行うリクエスト  */
		SysCommandRequest request_;
		public SimSeqHttpRequestFriendFavorite() {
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

		public SimJsonFriendFavorite jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/friend/FriendFavorite.do";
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
			__jsonResult = SimJsonFriendFavoriteSerializer.DeserializeJsonData(jsonData);

			return __jsonResult;
		}

		protected override void cmdDummyServer () {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerFriendFavorite(this)));
				phase++;
				break;
			case 1:
				// A result that is absent or not a SimJsonFriendFavorite becomes null, which makes
				// GetResCode and GetResStatus return -1.
				__jsonResult = lastRequest.result as SimJsonFriendFavorite;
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
