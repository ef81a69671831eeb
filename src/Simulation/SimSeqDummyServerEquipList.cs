/*
 * Replies to the equipment-list call without a server. cmdEntry calls Done immediately with a new
 * SimJsonEquipList whose codes are 0, whose msg is empty and whose equipSet array is empty.
 */
namespace Simulation {
	//! Seq: PlayerInfo情報取得ダミーサーバ
	public class SimSeqDummyServerEquipList : DRAROTEC.SimSeqHttpDummyServerBase {
		/// 要求先リクエスト
		private SimSeqHttpRequestEquipList request_;
		//============================================================
		// コールバック
		//============================================================

		/// 構築する。
		public SimSeqDummyServerEquipList(SimSeqHttpRequestEquipList request) {
			request_ = request;
		}

		/// 開始直後のコールバック
		protected override void cmdEntry() {
			//{ ここからダミータスクの開始コード　EquipList
			SimJsonEquipList result = new SimJsonEquipList();
			Done(result);
			//} ここまでダミータスクの開始コード　EquipList
		}
	}
}
