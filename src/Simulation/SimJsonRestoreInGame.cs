namespace Simulation {
	/// <summary>
	/// ゲーム内からのアカウント復元要求
	/// </summary>
	public class SimJsonRestoreInGame {
		/// <summary>
		/// 応答コード. 0:正常, <0:異常
		/// </summary>
		public int res;
		/// <summary>
		/// 状態コード.0:アカウント登録成功、1:データ復元(機種変更)成功,2: アカウント競合,
		/// </summary>
		public int stat;
		/// <summary>
		/// エラーメッセージ(status!=0の場合).デバッグ・ログ用なので定数を持たないが、OVER TIME とったら再登録
		/// </summary>
		public string msg = string.Empty;
		/// <summary>
		/// アカウント名
		/// </summary>
		public string account = string.Empty;
		/// <summary>
		/// アカウント名に対応する一意なユーザー
		/// </summary>
		public string uuid = string.Empty;
	}
}
