/*
 * Converts between JSON text, the library's parsed tree and SimJsonResultRankingMultiBattle.
 * DeserializeJsonData starts from a default object, picks out each expected key, and copies it in
 * only when Verify accepts it. Both nested dictionaries are handed to their own serializers. The
 * last step is an object-level check. SerializeJsonData builds a dictionary holding all five keys,
 * and Serialize turns that dictionary into text.
 */
namespace Simulation {

public class SimJsonResultRankingMultiBattleSerializer
{
    public static SimJsonResultRankingMultiBattle Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        return DeserializeJsonData(__jsonData);
    }

    public static string Serialize(SimJsonResultRankingMultiBattle __data)
    { 	
		return SerializeJsonData(__data).ToString(true, true);
    }

    public static SimJsonResultRankingMultiBattle DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        var __data = new SimJsonResultRankingMultiBattle();
        {
            var __jsonField = __jsonData.Pickout("res");
            // res is the only field here that passes true as the fourth Verify argument. msg, stat
            // and both nested results pass false and keep their initial values when rejected.
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingMultiBattle.res",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // A long-to-int cast: outside int range the value wraps in an unchecked context
                // instead of failing, e.g. 2147483648 becomes -2147483648.
                __data.res = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingMultiBattle.msg",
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
                "SimJsonResultRankingMultiBattle.stat",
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
                "SimJsonResultRankingMultiBattle.questResult",
                ref __jsonField,
                DRAROTEC.SysJsonType.Dictionary,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // Only a dictionary reaches the nested serializer. For any other case the
                // initializer's empty SimJsonQuestResultData is kept, so questResult is not left
                // null by this method.
                __data.questResult = SimJsonQuestResultDataSerializer.DeserializeJsonData(__jsonField);
            }
        }

        {
            var __jsonField = __jsonData.Pickout("rankingResult");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingMultiBattle.rankingResult",
                ref __jsonField,
                DRAROTEC.SysJsonType.Dictionary,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // Same pattern for the ranking result: its own serializer reads the dictionary, or
                // the default object stays.
                __data.rankingResult = SimJsonRankingResultDataSerializer.DeserializeJsonData(__jsonField);
            }
        }

        // Must follow every Pickout, because it checks the same object after all expected keys
        // have been taken.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonResultRankingMultiBattle", __jsonData);
        return __data;
    }

    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonResultRankingMultiBattle __data)
    {
        var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
        jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
        jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;
        jsonData["questResult"] = SimJsonQuestResultDataSerializer.SerializeJsonData(__data.questResult);
        // Both nested objects are serialized through their own serializers, so their key sets are
        // decided there.
        jsonData["rankingResult"] = SimJsonRankingResultDataSerializer.SerializeJsonData(__data.rankingResult);
        return jsonData;
    }
}

}
