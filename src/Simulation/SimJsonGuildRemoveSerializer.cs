/*
 * Converts the guild-remove response between JSON text and SimJsonGuildRemove, which carries only
 * res, stat and msg. Text goes through CreateFromJsonText into DeserializeJsonData. Serialize
 * builds a dictionary with SerializeJsonData and renders it with ToString.
 */
using System;
using System.Text;

namespace Simulation
{
    /// <summary>
    /// ギルド解散
    /// @return
    ///    res(HTTPSTATUS) 
    ///    stat(LuaStatus)スクリプトの結果 
    ///    msg(string)エラーコードがあれば 
    /// </summary>
    public class SimJsonGuildRemove
    {
        /// <summary>
        /// The defaults of 0, 0 and an empty msg remain whenever Verify does not accept the
        /// matching key. They are also exactly what the dummy server sends back.
        /// </summary>
        public int res;
        public int stat;
        public string msg = string.Empty;
    }

    public class SimJsonGuildRemoveSerializer
    {
        static public SimJsonGuildRemove Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildRemove __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        static public SimJsonGuildRemove DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonGuildRemove();
            {
                var j = __jsonData.Pickout("res");
                // Only res passes true as Verify's fourth argument here; msg and stat pass false.
                // The bounds span the whole double range, so the int cast can wrap a large long,
                // turning 2147483648 into -2147483648.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRemove.res", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    __data.res = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("msg");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRemove.msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("stat");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRemove.stat", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.stat = (int)j.GetLong();
                }
            }
            
            // Kept after all three Pickout calls, so it sees the object after every known key has
            // been picked out.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildRemove", __jsonData);
            return __data;
        }

        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildRemove __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            __jsonData["res"] = (DRAROTEC.SysJsonData)(__data.res);
            __jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __jsonData["stat"] = (DRAROTEC.SysJsonData)(__data.stat);
            return __jsonData;
        }
    }
}
