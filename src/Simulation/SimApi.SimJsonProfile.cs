//**********************************************************
// ファイルの自動生成ツールによって生成されたJSONファイル
// monoで使用するためC#2.0の書式に対応しています
//**********************************************************

using System;


/**
 * プロフィール
 */
namespace Simulation
{
    // POJO
    public class SimJsonProfile
    {
        // 結果
        public int    res = 0;

        // エラー時のメッセージ
        public string msg = String.Empty;

        // 実行ステータス
        public int    stat = 0;

        // プレイヤー名
        public string userName = String.Empty;

        // プレイヤーレベル
        public int    level = 0;

        // 累積EXP
        public int    exp = 0;

        // 次のレベルに必要なEXP
        public int    expNext = 0;

        // 称号
        public SimJsonDegreeData degree = new SimJsonDegreeData();

        // ハンターランク
        public int    hunterRankId = 0;

        // ハンターポイント
        public int    hunterPoint = 0;

        // 次のランクに必要なハンターポイント
        public int    hunterPointNext = 0;

        // コメント
        public string comment = String.Empty;

        // バトルコメント
        public string battleComment = String.Empty;

        // 称号一覧
        public SimJsonDegreeData[] degrees = new SimJsonDegreeData[]{ };
    }
}
