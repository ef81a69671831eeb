namespace Simulation {
	/// 称号データ
	public class SimJsonDegreeData {
		/// 称号ID
		public int id;
		/// 称号名
		public string name = string.Empty;
		/// 称号レア
		public int rarity;
		/// 称号カテゴリ
		public int category;
		/// 説明
		public string condition = string.Empty;
		/// 新規フラグ
		public bool isNew;
		/// 進捗
		public int progress;
		/// 進捗基準
		public int progressBase;
		/// 報酬
		public SimJsonRewardData reward = new SimJsonRewardData();
		/// 獲得時間
		public int obtainTime;
	}
}
