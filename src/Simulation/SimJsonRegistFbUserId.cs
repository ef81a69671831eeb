namespace Simulation {
	/// <summary>
	/// ユーザーのFB IDを登録する
	/// </summary>
	public class SimJsonRegistFbUserId {
		/// <summary>
		/// 応答コード. 0:正常, <0:異常
		/// </summary>
		public int res;
		/// <summary>
		/// エラーメッセージ(status!=0の場合).デバッグ・ログ用なので定数を持たないが、OVER TIME とったら再登録
		/// </summary>
		public string msg = string.Empty;
		/// <summary>
		/// 状態コード.0:アカウント登録成功、1:データ復元(機種変更)成功,2: アカウント競合,
		/// </summary>
		public int stat;
	}
}
