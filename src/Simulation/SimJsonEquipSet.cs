/*
 * Response data for the equipment-set call: codes, message and next tutorial ID.
 */
namespace Simulation {
	//! 装備設定
	public class SimJsonEquipSet {
		/// レスポンスコード
		public int res;
		public string msg = string.Empty;
		/// ステータスコード
		public int stat;
		/// 次のチュートリアルID(0:チュートリアル終了)
		public int nextTutorialId;
	}
}
