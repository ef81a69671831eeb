namespace Simulation
{
    /// <summary>
    /// Start result for a shared-link quest. The caller checks res and stat before using the quest
    /// fields.
    /// </summary>
    public class SimJsonURLMultiBattleStart
    {
        /// <summary>
        ///  0:正常, 99:エラー, 401:要ログイン, 403:アプリに戻るで抜ける
        /// </summary>
        public int res;
        
        /// <summary>
        ///  エラーメッセージ
        /// </summary>
        public string msg = string.Empty;
        
        /// <summary>
        ///  0:正常, 1:メンテ, 2:アプリupdate
        /// </summary>
        public int stat;
        
        /// <summary>
        ///  すでにキャンセルされている
        /// </summary>
        public bool expired;
        
        /// <summary>
        ///  クエストID
        /// </summary>
        public int questId;
        
        /// <summary>
        ///  プレイヤー同士救援協力許可
        /// </summary>
        public bool rec;
        
        /// <summary>
        ///  使用デッキID
        /// </summary>
        public int deckNo;
        
        /// <summary>
        ///  マルチサーバのホスト名
        /// </summary>
        public string msHost = string.Empty;
        
        /// <summary>
        ///  マルチサーバのポート番号
        /// </summary>
        public int msPort;
        
        /// <summary>
        ///  クエスト情報
        /// </summary>
        public Simulation.SimJsonQuestData questData = new Simulation.SimJsonQuestData();
        
        /// <summary>
        ///  パスワード有効確認
        /// </summary>
        public bool isPassword;
        
        /// <summary>
        ///  パスワード
        /// </summary>
        public int password;
    }
}
