using DRAROTEC;

/// <summary>
/// IapのAppleでの決済を完了させる [Cp完了]
/// </summary>
namespace Simulation
{
    /// <summary>
    /// IapのAppleでの決済を完了させる [Cp完了]
    /// </summary>
    public class SimJsonCompleteIapPurchaseApple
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
        /// Cp加算先
        /// 
        /// <list type="bullets">
        /// <item>0</item>
        /// <item>お知らせボックス</item>
        /// <item>1</item>
        /// <item>プレゼントボックス</item>
        /// </list>
        /// </summary>
        public int cp_destination;
        /// <summary>
        /// エラーメッセージを格納
        /// </summary>
        public string msg = string.Empty;
        /// <summary>
        /// CP加算の結果
        /// </summary>
        public SimJsonCpPurchaseResult cp_result = new SimJsonCpPurchaseResult();
    }

}
