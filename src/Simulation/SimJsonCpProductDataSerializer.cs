/*
 * Converts SimJsonCpProductData to and from JSON through SysJsonData. DeserializeJsonData reads
 * product_id, item_name, price, add_cp_buy and add_cp_free in that order, each with the same
 * Verify call shape. It keeps the constructor default for any key that fails and then runs the
 * empty-object check. Serialize and Deserialize wrap the SysJsonData methods with text output and
 * parsing.
 */
using System;
using DRAROTEC;

/// <summary>
/// Cpプロダクト情報
/// </summary>
namespace Simulation
{
	public class SimJsonCpProductDataSerializer
	{
        /// <summary>
        /// JSONのテキストデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        public static SimJsonCpProductData Deserialize(string __jsonText)
		{
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SimJsonCpProductData result = DeserializeJsonData(jsonData);
			return result;
		}

		/// <summary>
		/// テキストにエンコードする
		/// </summary>
		/// <returns>The serialize.</returns>
        public static string Serialize(SimJsonCpProductData __data)
		{
            return SerializeJsonData(__data).ToString(true, true);
		}

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        public static SimJsonCpProductData DeserializeJsonData(SysJsonData __jsonData)
		{
            // Defaults that survive a failed Verify are empty strings for product_id and item_name
            // and 0 for price, add_cp_buy and add_cp_free.
            SimJsonCpProductData me = new SimJsonCpProductData();
			// product_id
            {
                SysJsonData jsonData = __jsonData.Pickout("product_id");
                if (SysJsonUtil.Verify("SimJsonCpProductData.product_id", ref jsonData, SysJsonType.String, true))
				{
					me.product_id = jsonData.GetString();
				}
			}
			// item_name
            {
                SysJsonData jsonData = __jsonData.Pickout("item_name");
                if (SysJsonUtil.Verify("SimJsonCpProductData.item_name", ref jsonData, SysJsonType.String, true))
				{
					me.item_name = jsonData.GetString();
				}
			}
			// price
            {
                SysJsonData jsonData = __jsonData.Pickout("price");
                if (SysJsonUtil.Verify("SimJsonCpProductData.price", ref jsonData, SysJsonType.Long, true))
				{
					// The long is cast to int. In the default unchecked context a price of
					// 2147483648 would wrap to -2147483648.
					me.price = (int)jsonData.GetLong();
				}
			}
			// add_cp_buy
            {
                SysJsonData jsonData = __jsonData.Pickout("add_cp_buy");
                if (SysJsonUtil.Verify("SimJsonCpProductData.add_cp_buy", ref jsonData, SysJsonType.Long, true))
				{
					me.add_cp_buy = (int)jsonData.GetLong();
				}
			}
			// add_cp_free
            {
                SysJsonData jsonData = __jsonData.Pickout("add_cp_free");
                if (SysJsonUtil.Verify("SimJsonCpProductData.add_cp_free", ref jsonData, SysJsonType.Long, true))
				{
					me.add_cp_free = (int)jsonData.GetLong();
				}
			}
            // Runs after all five Pickout calls, so it sees the object in the state those reads
            // leave it.
            SysJsonUtil.VerifyEmptyObject("SimJsonCpProductData", __jsonData);
			return me;
		}

		/// <summary>
		/// JSONデータにエンコードする
		/// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCpProductData __data)
		{
            // Ints are widened to long so they are written as the Long type that
            // DeserializeJsonData verifies. Strings go in unchanged.
            SysJsonData jsonData = SysJsonData.CreateDictionary();
			// product_id
			jsonData["product_id"] = (SysJsonData)__data.product_id;
			// item_name
			jsonData["item_name"] = (SysJsonData)__data.item_name;
			// price
			jsonData["price"] = (SysJsonData)(long)__data.price;
			// add_cp_buy
			jsonData["add_cp_buy"] = (SysJsonData)(long)__data.add_cp_buy;
			// add_cp_free
			jsonData["add_cp_free"] = (SysJsonData)(long)__data.add_cp_free;
			return jsonData;
        }
    }
}
