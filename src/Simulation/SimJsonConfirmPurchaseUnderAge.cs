using DRAROTEC;

/// <summary>
///  [未成年確定]
/// </summary>
namespace Simulation
{
    /// <summary>
    ///  [未成年確定]
    /// </summary>
    public class SimJsonConfirmPurchaseUnderAge
    {
        /// <summary>
        /// レスポンスコード
        /// 
        /// <list type="bullets">
        /// <item>res == 0</item>
        /// <item>正常</item>
        /// <item>res == 1</item>
        /// <item>パラメータエラー</item>
        /// <item>res == 2</item>
        /// <item>ログインエラー</item>
        /// <item>res == 3</item>
        /// <item>BAN</item>
        /// </list>
        /// </summary>
        public int res;
        /// <summary>
        /// ステータス
        /// 
        /// <list type="bullets">
        /// <item>0	そのまま操作継続可能</item>
        /// <item>1	アプリVerUpを促す</item>
        /// <item>2	メンテ画面表示并びにアプリ終了</item>
        /// </list>
        /// 
        /// </summary>
        public int stat;
        /// <summary>
        /// エラーメッセージを格納
        /// </summary>
        public string msg = string.Empty;
        /// <summary>
        /// uuid
        /// </summary>
        public string item_id = string.Empty;
        /// <summary>
        /// uniq_id
        /// </summary>
        public string uniq_id = string.Empty;
    }

}
