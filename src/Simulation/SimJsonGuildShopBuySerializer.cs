/*
 * Converts the guild shop purchase response between JSON text and SimJsonGuildShopBuy, which adds
 * effect_msg, old_val and new_val to the res, stat and msg triple. DeserializeJsonData reads all
 * six keys one block at a time and keeps a field's initial value whenever Verify does not return
 * true. SerializeJsonData writes the same six keys in the same order.
 */
using System;
using System.Text;

namespace Simulation
{
    /// <summary>
    /// ショップ購入
    /// @param create json text example
    ///    id(int)購入するショップアイテムの一意のID
    /// @return
    ///    msg(string)エラーメッセージ空文字==正常終了
    /// </summary>
    public class SimJsonGuildShopBuy
    {
        /// <summary>
        /// All ints start at 0 and both strings at string.Empty; a default-constructed instance is
        /// what the dummy server sends back.
        /// </summary>
        public int res;
        public int stat;
        public int old_val;
        public int new_val;
        public string msg = string.Empty;
        public string effect_msg = string.Empty;
    }

    public class SimJsonGuildShopBuySerializer
    {
        static public SimJsonGuildShopBuy Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildShopBuy __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        static public SimJsonGuildShopBuy DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonGuildShopBuy();
            {
                var j = __jsonData.Pickout("res");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.res", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    // In the default unchecked context the cast wraps longs outside int range, so
                    // 2147483649 becomes -2147483647. The double-range bounds given to Verify
                    // allow any value.
                    __data.res = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("msg");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("stat");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.stat", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.stat = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("effect_msg");
                // effect_msg is read like msg and passes false as Verify's fourth argument, while
                // old_val and new_val pass true like res.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.effect_msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.effect_msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("old_val");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.old_val", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    // Uses the same unchecked int cast as res, so the value is exact only within
                    // int range.
                    __data.old_val = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("new_val");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildShopBuy.new_val", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    __data.new_val = (int)j.GetLong();
                }
            }
            
            // Runs last, after all six Pickout calls; a new key's block must be placed above it.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildShopBuy", __jsonData);
            return __data;
        }

        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildShopBuy __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // The six keys are written in the order the deserializer reads them: res, msg, stat,
            // effect_msg, old_val, new_val.
            __jsonData["res"] = (DRAROTEC.SysJsonData)(__data.res);
            __jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __jsonData["stat"] = (DRAROTEC.SysJsonData)(__data.stat);
            __jsonData["effect_msg"] = (DRAROTEC.SysJsonData)(__data.effect_msg);
            __jsonData["old_val"] = (DRAROTEC.SysJsonData)(__data.old_val);
            __jsonData["new_val"] = (DRAROTEC.SysJsonData)(__data.new_val);
            return __jsonData;
        }
    }
}
