using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonSoulIsNewOff between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonSoulIsNewOffSerializer
    {
        public static SimJsonSoulIsNewOff Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonSoulIsNewOff data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonSoulIsNewOff __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonSoulIsNewOff DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonSoulIsNewOff data = new SimJsonSoulIsNewOff();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonSoulIsNewOff", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonSoulIsNewOff __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            return __jsonData;
        }
    }
}
