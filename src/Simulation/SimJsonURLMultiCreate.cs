namespace Simulation
{
    /// <summary>
    /// URLを使ったマルチプレイのURL作成
    /// </summary>
    public class SimJsonURLMultiCreate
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
        ///  URLマルチID
        /// </summary>
        public string mid = string.Empty;
        
        /// <summary>
        ///  URLで表示させるテキスト
        /// </summary>
        public string message = string.Empty;
        
        /// <summary>
        ///  LINEボタンを表示するかどうか
        /// </summary>
        public bool line;
        
        /// <summary>
        ///  LINEボタンのURL
        /// </summary>
        public string line_url = string.Empty;
    }
}
