/*
 * Converts SimJsonTickerBaseData in both directions. DeserializeJsonData reads id as a Long
 * narrowed to Int32 and tickers as a List of strings, both with the flag true, and then runs
 * VerifyEmptyObject. SerializeJsonData writes id widened to Int64 and appends each ticker string
 * under "tickers". Serialize returns the text of that dictionary.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonTickerBaseData from SysJsonData and writes it back as JSON.
    /// </summary>
    public class SimJsonTickerBaseDataSerializer
    {
        public static string Serialize(SimJsonTickerBaseData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonTickerBaseData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonTickerBaseData data = new SimJsonTickerBaseData();
            {
                SysJsonData __key = __jsonData.Pickout("id");
                if (SysJsonUtil.Verify("SimJsonTickerBaseData.id", ref __key, SysJsonType.Long, true))
                {
                    data.id = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("tickers");
                if (SysJsonUtil.Verify("SimJsonTickerBaseData.tickers", ref __key, SysJsonType.List, true))
                {
                    // Sized from the list count, so an empty list gives a zero-length array.
                    data.tickers = new String[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        // Each element is read directly with GetString; no per-element Verify call
                        // is made.
                        data.tickers[__i0] = __key[__i0].GetString();
                    }
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonTickerBaseData", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonTickerBaseData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["id"] = (SysJsonData)(Int64)__data.id;
            foreach (String __e in __data.tickers)
            {
                // Strings are appended in array order, so tickers[0] becomes the first list
                // element. When tickers is empty, the loop body never runs and nothing is added.
                __jsonData["tickers"].Add((SysJsonData)__e);
            }
            return __jsonData;
        }
    }
}
