/*
 * Maps the URL multiplay creation response between SimJsonURLMultiCreate and a DRAROTEC JSON tree.
 * Text goes through Deserialize into DeserializeJsonData, which reads seven keys one by one and
 * then checks what is left of the object. Serialize builds a dictionary with SerializeJsonData and
 * renders it. Integer fields travel as JSON longs and are narrowed to int on the way in.
 */
using System;

namespace Simulation
{
    
    
    public class SimJsonURLMultiCreateSerializer
    {
        public static Simulation.SimJsonURLMultiCreate Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }
        
        public static string Serialize(Simulation.SimJsonURLMultiCreate __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }
        
        public static Simulation.SimJsonURLMultiCreate DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            Simulation.SimJsonURLMultiCreate __data;
            __data = new Simulation.SimJsonURLMultiCreate();
            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            // msg and stat below pass false as Verify's fourth argument, where res and the other
            // fields pass true. Any field Verify does not accept keeps its constructor default: 0,
            // false or an empty string.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // The cast from long to int is unchecked by default, so a value past the int range
                // wraps; 2147483648 becomes -2147483648.
                __data.res = ((int)(__res.GetLong()));
            }
            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __data.msg = __msg.GetString();
            }
            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __data.stat = ((int)(__stat.GetLong()));
            }
            DRAROTEC.SysJsonData __mid = __jsonData.Pickout("mid");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.mid", ref __mid, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __data.mid = __mid.GetString();
            }
            DRAROTEC.SysJsonData __message = __jsonData.Pickout("message");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.message", ref __message, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __data.message = __message.GetString();
            }
            DRAROTEC.SysJsonData __line = __jsonData.Pickout("line");
            // line is read with GetBool only if Verify accepts it as Bool; otherwise it stays
            // false.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.line", ref __line, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null))
            {
                __data.line = __line.GetBool();
            }
            DRAROTEC.SysJsonData __line_url = __jsonData.Pickout("line_url");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiCreate.line_url", ref __line_url, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __data.line_url = __line_url.GetString();
            }
            // Called after all seven keys have gone through Pickout, so it works on the object as
            // left once every known field is read.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonURLMultiCreate", __jsonData);
            return __data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonURLMultiCreate __data)
        {
            DRAROTEC.SysJsonData __jsonData;
            __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // res and stat are widened to long so they are written as JSON integers, matching the
            // Long type DeserializeJsonData verifies.
            __jsonData["res"] = ((long)(__data.res));
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = ((long)(__data.stat));
            __jsonData["mid"] = __data.mid;
            __jsonData["message"] = __data.message;
            __jsonData["line"] = __data.line;
            __jsonData["line_url"] = __data.line_url;
            return __jsonData;
        }
    }
}
