namespace Simulation {
	/// アイテムドロップ情報
	public class SimJsonDropItemData {
		/// アイテムID
		public int itemId;
		/// 数
		public int itemNum;
		/// アイテムパラメータ
		public int itemParameter;
	}
}
