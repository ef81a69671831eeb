using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonSoulSell between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonSoulSellSerializer
    {
        public static SimJsonSoulSell Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonSoulSell data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonSoulSell __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonSoulSell DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonSoulSell data = new SimJsonSoulSell();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonSoulSell.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonSoulSell.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonSoulSell.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonSoulSell", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonSoulSell __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            return __jsonData;
        }
    }
}
