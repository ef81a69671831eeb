/*
 * Converts the multi-battle start reply between JSON text, DRAROTEC's SysJsonData tree and a
 * SimJsonURLMultiBattleStart object. Deserialize parses the text and passes the tree to
 * DeserializeJsonData, which picks out each known key, checks its JSON type with
 * SysJsonUtil.Verify and copies it into a newly constructed object. Serialize goes the other way
 * through SerializeJsonData. The nested questData is handled by SimJsonQuestDataSerializer in both
 * directions, so its own keys are checked there rather than here.
 */
using System;

namespace Simulation
{
    
    
    public class SimJsonURLMultiBattleStartSerializer
    {
        public static Simulation.SimJsonURLMultiBattleStart Deserialize(string __jsonText)
        {
            // Parsing only builds the tree; all per-field type checks happen in
            // DeserializeJsonData.
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }
        
        public static string Serialize(Simulation.SimJsonURLMultiBattleStart __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }
        
        public static Simulation.SimJsonURLMultiBattleStart DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            Simulation.SimJsonURLMultiBattleStart __data;
            // Fields are filled into a freshly constructed object, so any key that fails Verify
            // leaves that field at the value the constructor gave it.
            __data = new Simulation.SimJsonURLMultiBattleStart();
            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            // Unlike most fields, res and expired are verified with the flag set to true. Keep
            // this flag in step with the class whenever a field is added.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // The long is cast to int with no range check. A value above int.MaxValue, such as
                // 2147483648, wraps to a negative number.
                __data.res = ((int)(__res.GetLong()));
            }
            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __data.msg = __msg.GetString();
            }
            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // stat goes through the same unchecked long-to-int cast as res.
                __data.stat = ((int)(__stat.GetLong()));
            }
            DRAROTEC.SysJsonData __expired = __jsonData.Pickout("expired");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.expired", ref __expired, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null))
            {
                __data.expired = __expired.GetBool();
            }
            DRAROTEC.SysJsonData __questId = __jsonData.Pickout("questId");
            // Each Verify call passes double.MinValue and double.MaxValue as bounds, so no numeric
            // range is enforced for any field in this reply.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.questId", ref __questId, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // questId is narrowed without a check. For example, 4294967297 (2^32 + 1) keeps
                // only its low 32 bits and becomes 1.
                __data.questId = ((int)(__questId.GetLong()));
            }
            DRAROTEC.SysJsonData __rec = __jsonData.Pickout("rec");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.rec", ref __rec, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                __data.rec = __rec.GetBool();
            }
            DRAROTEC.SysJsonData __deckNo = __jsonData.Pickout("deckNo");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.deckNo", ref __deckNo, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // deckNo is narrowed in the same way, so a large value can silently turn into a
                // small or negative deck number.
                __data.deckNo = ((int)(__deckNo.GetLong()));
            }
            DRAROTEC.SysJsonData __msHost = __jsonData.Pickout("msHost");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.msHost", ref __msHost, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __data.msHost = __msHost.GetString();
            }
            // The port is also narrowed from long to int. Only values from 0 to 65535 make a valid
            // port, but no range is enforced here: both bounds are double.MinValue and
            // double.MaxValue.
            DRAROTEC.SysJsonData __msPort = __jsonData.Pickout("msPort");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.msPort", ref __msPort, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __data.msPort = ((int)(__msPort.GetLong()));
            }
            DRAROTEC.SysJsonData __questData = __jsonData.Pickout("questData");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.questData", ref __questData, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
            {
                // When questData is missing or has the wrong type, the fresh SimJsonQuestData
                // created by the constructor stays in place.
                __data.questData = Simulation.SimJsonQuestDataSerializer.DeserializeJsonData(__questData);
            }
            DRAROTEC.SysJsonData __isPassword = __jsonData.Pickout("isPassword");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.isPassword", ref __isPassword, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
            {
                __data.isPassword = __isPassword.GetBool();
            }
            DRAROTEC.SysJsonData __password = __jsonData.Pickout("password");
            // password is checked as a JSON Long, so a password sent as a quoted string does not
            // pass this check.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiBattleStart.password", ref __password, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // The int cast drops the high bits of longer numeric passwords, so two different
                // large values can map to the same int.
                __data.password = ((int)(__password.GetLong()));
            }
            // This must come after every Pickout so that it checks only unknown leftover keys.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonURLMultiBattleStart", __jsonData);
            return __data;
        }
        
        /// <summary>
        /// Every field is written, whatever its value. Keys are written in the same order
        /// DeserializeJsonData reads them.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonURLMultiBattleStart __data)
        {
            DRAROTEC.SysJsonData __jsonData;
            __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // Each int is widened to long before it is stored, so it matches the Long type that
            // Verify expects on read. Any int survives the round trip unchanged.
            __jsonData["res"] = ((long)(__data.res));
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = ((long)(__data.stat));
            // Bools are stored directly, and they are read back against the Bool type.
            __jsonData["expired"] = __data.expired;
            __jsonData["questId"] = ((long)(__data.questId));
            __jsonData["rec"] = __data.rec;
            __jsonData["deckNo"] = ((long)(__data.deckNo));
            __jsonData["msHost"] = __data.msHost;
            __jsonData["msPort"] = ((long)(__data.msPort));
            // questData is stored as a nested dictionary.
            __jsonData["questData"] = Simulation.SimJsonQuestDataSerializer.SerializeJsonData(__data.questData);
            __jsonData["isPassword"] = __data.isPassword;
            // password is written even when isPassword is false. A read-back object therefore
            // carries whatever int value was held, not a cleared one.
            __jsonData["password"] = ((long)(__data.password));
            return __jsonData;
        }
    }
}
