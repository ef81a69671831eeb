namespace Simulation
{
    /// <summary>
    /// プロフィールの更新
    /// </summary>
    public class SimJsonUpdateProfile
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
    }
}
