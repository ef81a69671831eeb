/*
 * Converts SimJsonCompleteIapPurchaseApple to and from JSON through SysJsonData. Deserialize
 * parses text and hands the tree to DeserializeJsonData. That method reads res, msg, stat,
 * cp_result and cp_destination one key at a time, leaves any key that fails its Verify check at
 * its constructor value, and ends with an empty-object check. Serialize goes the other way:
 * SerializeJsonData builds a dictionary and Serialize renders it as text. The nested cp_result is
 * handed to SimJsonCpPurchaseResultSerializer.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

/// <summary>
/// IapのAppleでの決済を完了させる [Cp完了]
/// </summary>
namespace Simulation
{
	public class SimJsonCompleteIapPurchaseAppleSerializer
	{
        /// <summary>
        /// JSONのテキストデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        public static SimJsonCompleteIapPurchaseApple Deserialize(string __jsonText)
		{
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SimJsonCompleteIapPurchaseApple result = DeserializeJsonData(jsonData);
			return result;
		}

		/// <summary>
		/// テキストにエンコードする
		/// </summary>
		/// <returns>The serialize.</returns>
        public static string Serialize(SimJsonCompleteIapPurchaseApple __data)
		{
            return SerializeJsonData(__data).ToString(true, true);
		}

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        public static SimJsonCompleteIapPurchaseApple DeserializeJsonData(SysJsonData __jsonData)
		{
            // Fields start at their declared defaults: res, stat and cp_destination are 0, msg is
            // empty and cp_result is a fresh instance. The result keeps these values for every key
            // that is absent or fails Verify.
            SimJsonCompleteIapPurchaseApple me = new SimJsonCompleteIapPurchaseApple();
			// res
            {
                SysJsonData jsonData = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonCompleteIapPurchaseApple.res", ref jsonData, SysJsonType.Long, true))
				{
					// The long is cast to int. In C#'s default unchecked context only the low 32
					// bits survive, so 4294967297 would become 1.
					me.res = (int)jsonData.GetLong();
				}
			}
			// msg
            {
                SysJsonData jsonData = __jsonData.Pickout("msg");
                // Unlike the calls for res, cp_result and cp_destination, this call and the one
                // for stat pass no trailing true argument to Verify. SysJsonUtil.Verify decides
                // how that changes the check.
                if (SysJsonUtil.Verify("SimJsonCompleteIapPurchaseApple.msg", ref jsonData, SysJsonType.String))
				{
					me.msg = jsonData.GetString();
				}
			}
			// stat
            {
                SysJsonData jsonData = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonCompleteIapPurchaseApple.stat", ref jsonData, SysJsonType.Long))
				{
					me.stat = (int)jsonData.GetLong();
				}
			}
			// cp_result
            {
                SysJsonData jsonData = __jsonData.Pickout("cp_result");
                if (SysJsonUtil.Verify("SimJsonCompleteIapPurchaseApple.cp_result", ref jsonData, SysJsonType.Dictionary, true))
				{
					me.cp_result = SimJsonCpPurchaseResultSerializer.DeserializeJsonData(jsonData);
				}
			}
			// cp_destination
            {
                SysJsonData jsonData = __jsonData.Pickout("cp_destination");
                if (SysJsonUtil.Verify("SimJsonCompleteIapPurchaseApple.cp_destination", ref jsonData, SysJsonType.Long, true))
				{
					me.cp_destination = (int)jsonData.GetLong();
				}
			}
            // Runs after every Pickout call on __jsonData, so it sees the object only after all
            // five expected keys have been read.
            SysJsonUtil.VerifyEmptyObject("SimJsonCompleteIapPurchaseApple", __jsonData);
			return me;
		}

		/// <summary>
		/// JSONデータにエンコードする
		/// </summary>
        public static SysJsonData SerializeJsonData(SimJsonCompleteIapPurchaseApple __data)
		{
            SysJsonData jsonData = SysJsonData.CreateDictionary();
			// res
			jsonData["res"] = (SysJsonData)(long)__data.res;
			// msg
			jsonData["msg"] = (SysJsonData)__data.msg;
			// stat
			jsonData["stat"] = (SysJsonData)(long)__data.stat;
			// cp_result
            jsonData["cp_result"] = (SysJsonData)SimJsonCpPurchaseResultSerializer.Serialize(__data.cp_result);
			// cp_destination
			jsonData["cp_destination"] = (SysJsonData)(long)__data.cp_destination;
			return jsonData;
        }
    }
}
