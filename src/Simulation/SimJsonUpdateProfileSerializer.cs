/*
 * Converts the profile update response, which carries only res, msg and stat, between
 * SimJsonUpdateProfile and a DRAROTEC JSON tree. Deserialize parses text, and DeserializeJsonData
 * copies each verified key into a fresh object. Serialize renders the dictionary built by
 * SerializeJsonData.
 */
using System;

namespace Simulation
{
    
    
    public class SimJsonUpdateProfileSerializer
    {
        public static Simulation.SimJsonUpdateProfile Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }
        
        public static string Serialize(Simulation.SimJsonUpdateProfile __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }
        
        public static Simulation.SimJsonUpdateProfile DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            Simulation.SimJsonUpdateProfile __data;
            __data = new Simulation.SimJsonUpdateProfile();
            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUpdateProfile.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                __data.res = ((int)(__res.GetLong()));
            }
            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            // msg and stat pass false to Verify, where res passes true. When Verify does not
            // accept a key the field keeps its default, so an absent msg stays empty and an absent
            // stat stays 0.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUpdateProfile.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __data.msg = __msg.GetString();
            }
            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonUpdateProfile.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __data.stat = ((int)(__stat.GetLong()));
            }
            // Called after the three Pickout reads, so it checks the object as left by them.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonUpdateProfile", __jsonData);
            return __data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonUpdateProfile __data)
        {
            DRAROTEC.SysJsonData __jsonData;
            __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // The ints are written as long to match the Long type the reader verifies for res and
            // stat.
            __jsonData["res"] = ((long)(__data.res));
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = ((long)(__data.stat));
            return __jsonData;
        }
    }
}
