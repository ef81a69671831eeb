/*
 * Converts SimJsonConfirmPurchaseUnderAge to and from JSON through SysJsonData. Deserialize parses
 * text and hands the tree to DeserializeJsonData. That method reads res, msg, stat, item_id and
 * uniq_id in that order, keeps the constructor default for any key that fails Verify, and ends
 * with an empty-object check. Serialize builds a dictionary with SerializeJsonData and renders it
 * as text. All five fields are flat values, so nothing is handed to another serializer.
 */
using System;
using DRAROTEC;

/// <summary>
///  [未成年確定]
/// </summary>
namespace Simulation
{
	public class SimJsonConfirmPurchaseUnderAgeSerializer
	{
        /// <summary>
        /// JSONのテキストデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        public static SimJsonConfirmPurchaseUnderAge Deserialize(string __jsonText)
		{
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SimJsonConfirmPurchaseUnderAge result = DeserializeJsonData(jsonData);
			return result;
		}

		/// <summary>
		/// テキストにエンコードする
		/// </summary>
		/// <returns>The serialize.</returns>
        public static string Serialize(SimJsonConfirmPurchaseUnderAge __data)
		{
            return SerializeJsonData(__data).ToString(true, true);
		}

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        public static SimJsonConfirmPurchaseUnderAge DeserializeJsonData(SysJsonData __jsonData)
		{
            // A key that is absent or fails Verify leaves its field at the declared default: 0 for
            // res and stat, and string.Empty for msg, item_id and uniq_id.
            SimJsonConfirmPurchaseUnderAge me = new SimJsonConfirmPurchaseUnderAge();
			// res
            {
                SysJsonData jsonData = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonConfirmPurchaseUnderAge.res", ref jsonData, SysJsonType.Long, true))
				{
					// The long is cast to int. In the default unchecked context 4294967297 would
					// wrap to 1.
					me.res = (int)jsonData.GetLong();
				}
			}
			// msg
            {
                SysJsonData jsonData = __jsonData.Pickout("msg");
                // Unlike the calls for res, item_id and uniq_id, this call and the one for stat
                // pass no trailing true argument to Verify. SysJsonUtil.Verify decides what that
                // changes.
                if (SysJsonUtil.Verify("SimJsonConfirmPurchaseUnderAge.msg", ref jsonData, SysJsonType.String))
				{
					me.msg = jsonData.GetString();
				}
			}
			// stat
            {
                SysJsonData jsonData = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonConfirmPurchaseUnderAge.stat", ref jsonData, SysJsonType.Long))
				{
					me.stat = (int)jsonData.GetLong();
				}
			}
			// item_id
            {
                SysJsonData jsonData = __jsonData.Pickout("item_id");
                if (SysJsonUtil.Verify("SimJsonConfirmPurchaseUnderAge.item_id", ref jsonData, SysJsonType.String, true))
				{
					me.item_id = jsonData.GetString();
				}
			}
			// uniq_id
            {
                SysJsonData jsonData = __jsonData.Pickout("uniq_id");
                if (SysJsonUtil.Verify("SimJsonConfirmPurchaseUnderAge.uniq_id", ref jsonData, SysJsonType.String, true))
				{
					me.uniq_id = jsonData.GetString();
				}
			}
            // Runs last, after all five Pickout calls on __jsonData, so it sees the object in the
            // state those reads leave it.
            SysJsonUtil.VerifyEmptyObject("SimJsonConfirmPurchaseUnderAge", __jsonData);
			return me;
		}

		/// <summary>
		/// JSONデータにエンコードする
		/// </summary>
        public static SysJsonData SerializeJsonData(SimJsonConfirmPurchaseUnderAge __data)
		{
            SysJsonData jsonData = SysJsonData.CreateDictionary();
			// res
			jsonData["res"] = (SysJsonData)(long)__data.res;
			// msg
			jsonData["msg"] = (SysJsonData)__data.msg;
			// stat
			jsonData["stat"] = (SysJsonData)(long)__data.stat;
			// item_id
			jsonData["item_id"] = (SysJsonData)__data.item_id;
			// uniq_id
			jsonData["uniq_id"] = (SysJsonData)__data.uniq_id;
			return jsonData;
        }
    }
}
