namespace Simulation
{
    /// <summary>
    /// モンスター詳細情報のデータ
    /// </summary>
    public class SimJsonMonsterBaseData
    {
        /// <summary>
        /// モンスターID
        /// </summary>
        public int monsterId;

        /// <summary>
        /// レアリティ
        /// </summary>
        public int rarity;

        /// <summary>
        /// 属性
        /// </summary>
        public int property;

        /// <summary>
        /// 分類
        /// </summary>
        public int classis;

        /// <summary>
        /// 種族
        /// </summary>
        public int familia;

        /// <summary>
        /// FG配置型
        /// </summary>
        public int fgType;

        /// <summary>
        /// 元の配列上でのindex
        /// </summary>
        public int listNo;

        /// <summary>
        /// 討伐機能制限用の識別番号
        /// </summary>
        public int gearCompleteId;

        /// <summary>
        /// ダミーか否か
        /// </summary>
        public bool isDummy;

        /// <summary>
        /// 名称
        /// </summary>
        public string name = string.Empty;

        /// <summary>
        /// 分類テキスト
        /// </summary>
        public string classisText = string.Empty;

        /// <summary>
        /// 種族テキスト
        /// </summary>
        public string familiaText = string.Empty;
    }
}
