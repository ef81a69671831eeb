namespace Simulation
{
    /// <summary>
    /// Room listing for a shared link. room is never null: it starts as an empty array and is
    /// replaced only by a verified list.
    /// </summary>
    public class SimJsonURLMultiRoom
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
        ///  ルーム
        /// </summary>
        public Simulation.SimJsonQuestRoomData[] room = new Simulation.SimJsonQuestRoomData[0];
    }
}
