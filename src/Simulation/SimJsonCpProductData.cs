using DRAROTEC;

/// <summary>
/// Cpプロダクト情報
/// </summary>
namespace Simulation
{
    /// <summary>
    /// Cpプロダクト情報
    /// </summary>
    public class SimJsonCpProductData
    {
        /// <summary>
        /// プロダクトID
        /// </summary>
        public string product_id = string.Empty;
        /// <summary>
        /// アイテム名称
        /// </summary>
        public string item_name = string.Empty;
        /// <summary>
        /// 価格
        /// </summary>
        public int price;
        /// <summary>
        /// 有償付与Cp
        /// </summary>
        public int add_cp_buy;
        /// <summary>
        /// 無償付与Cp
        /// </summary>
        public int add_cp_free;
    }

}
