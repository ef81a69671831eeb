/*
 * Converts between JSON text, the library's parsed JSON tree and SimJsonResultQuestSoloBattle.
 * Deserialize parses the text and hands the tree to DeserializeJsonData. That method reads each
 * known key in turn, keeps a field's initial value when Verify rejects it, and ends with an
 * object-level check. Serialize goes the other way through SerializeJsonData, which always writes
 * all five keys and delegates the nested quest result to its own serializer.
 */
namespace Simulation {

public class SimJsonResultQuestSoloBattleSerializer
{
    public static SimJsonResultQuestSoloBattle Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        return DeserializeJsonData(__jsonData);
    }

    public static string Serialize(SimJsonResultQuestSoloBattle __data)
    { 	
		return SerializeJsonData(__data).ToString(true, true);
    }

    public static SimJsonResultQuestSoloBattle DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        var __data = new SimJsonResultQuestSoloBattle();
        {
            var __jsonField = __jsonData.Pickout("res");
            // Only res passes true as the fourth Verify argument; every other field here passes
            // false. Whenever Verify returns false, the field keeps its initializer value (0,
            // empty string or a fresh object).
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultQuestSoloBattle.res",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // An explicit int cast of a long: in the default unchecked context only the low 32
                // bits survive, so 4294967297 becomes 1.
                __data.res = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultQuestSoloBattle.msg",
                ref __jsonField,
                DRAROTEC.SysJsonType.String,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.msg = __jsonField.GetString();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultQuestSoloBattle.stat",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.stat = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("questResult");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultQuestSoloBattle.questResult",
                ref __jsonField,
                DRAROTEC.SysJsonType.Dictionary,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // A nested dictionary is read by the quest result serializer; otherwise the empty
                // SimJsonQuestResultData from the field initializer remains.
                __data.questResult = SimJsonQuestResultDataSerializer.DeserializeJsonData(__jsonField);
            }
        }

        {
            var __jsonField = __jsonData.Pickout("nextTutorialId");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultQuestSoloBattle.nextTutorialId",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.nextTutorialId = (int)__jsonField.GetLong();
            }
        }

        // Runs on the same object only after every key has been picked out, so a new field must be
        // picked out above this call.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonResultQuestSoloBattle", __jsonData);
        return __data;
    }

    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonResultQuestSoloBattle __data)
    {
        var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        // Every field is written even when it holds its default, so the output always has all five
        // keys.
        jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
        jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
        jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;
        jsonData["questResult"] = SimJsonQuestResultDataSerializer.SerializeJsonData(__data.questResult);
        jsonData["nextTutorialId"] = (DRAROTEC.SysJsonData)__data.nextTutorialId;
        return jsonData;
    }
}

}
