/*
 * Response data for the equipment-list call: codes, message and an array of tutorial deck entries.
 */
namespace Simulation {
	//! PlayerInfo情報取得
	public class SimJsonEquipList {
		/// レスポンスコード
		public int res;
		public string msg = string.Empty;
		/// ステータスコード
		public int stat;
		/// 装備
		public SimJsonTutorialDeckData[] equipSet = new SimJsonTutorialDeckData[0];
	}
}
