namespace Simulation {
	/// <summary>
	/// Here stat means 0 for 復帰型 and 1 for 再開型, not the account codes. questResult starts as an
	/// empty object, never null.
	/// </summary>
	public class SimJsonResultQuestMultiBattle {
		/// <summary>
		/// 応答コード. 0:正常, <0:異常
		/// </summary>
		public int res;
		/// <summary>
		/// エラーメッセージ(status!=0の場合).デバッグ・ログ用なので定数を持たないが、OVER TIME とったら再登録
		/// </summary>
		public string msg = string.Empty;
		/// <summary>
		/// 状態コード.0:復帰型,1:再開型
		/// </summary>
		public int stat;
		/// <summary>
		/// マルチクエスト結果内容.
		/// </summary>
		public Simulation.SimJsonQuestResultData questResult = new Simulation.SimJsonQuestResultData();
	}
}
