/*
 * Converts SimJsonResultRankingSoloBattle to and from JSON text by way of DRAROTEC.SysJsonData.
 * Deserialize parses the text into a SysJsonData tree and passes it to DeserializeJsonData. That
 * method picks out and checks res, msg, stat, questResult and rankingResult in turn, then checks
 * the tree for leftover keys. Serialize goes the other way through SerializeJsonData and renders
 * the tree as text. The two nested results are read and written by their own serializers, so
 * changes to those types reach this class only through those calls.
 */
namespace Simulation {

public class SimJsonResultRankingSoloBattleSerializer
{
    /// <summary>
    /// The whole text is parsed into a tree before any field is read, so every field check below
    /// works on the parsed nodes rather than on raw text.
    /// </summary>
    public static SimJsonResultRankingSoloBattle Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        return DeserializeJsonData(__jsonData);
    }

    public static string Serialize(SimJsonResultRankingSoloBattle __data)
    { 	
		return SerializeJsonData(__data).ToString(true, true);
    }

    public static SimJsonResultRankingSoloBattle DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        // Known keys are removed one at a time, and whatever is left is checked at the end.
        var __data = new SimJsonResultRankingSoloBattle();
        {
            var __jsonField = __jsonData.Pickout("res");
            // res is required; the rest are optional and keep their defaults.
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingSoloBattle.res",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // Narrowed from long to int, so values outside the int range wrap.
                __data.res = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingSoloBattle.msg",
                ref __jsonField,
                DRAROTEC.SysJsonType.String,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // msg is set only when Verify accepts it as a string; otherwise it keeps whatever
                // value the new instance started with.
                __data.msg = __jsonField.GetString();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingSoloBattle.stat",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // The cast keeps only the low 32 bits in the default unchecked context, so a stat
                // of 4294967297 in the JSON is stored as 1.
                __data.stat = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("questResult");
            // The nested serializer is called only inside this if, so it runs only when Verify
            // returns true for a Dictionary-typed check on questResult.
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingSoloBattle.questResult",
                ref __jsonField,
                DRAROTEC.SysJsonType.Dictionary,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // A missing questResult keeps the default empty instance.
                __data.questResult = SimJsonQuestResultDataSerializer.DeserializeJsonData(__jsonField);
            }
        }

        {
            var __jsonField = __jsonData.Pickout("rankingResult");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonResultRankingSoloBattle.rankingResult",
                ref __jsonField,
                DRAROTEC.SysJsonType.Dictionary,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // A missing rankingResult keeps the default empty instance.
                __data.rankingResult = SimJsonRankingResultDataSerializer.DeserializeJsonData(__jsonField);
            }
        }

        // Must run after all Pickout calls so that only unknown keys remain.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonResultRankingSoloBattle", __jsonData);
        return __data;
    }

    /// <summary>
    /// Writes all five keys every time, the same set DeserializeJsonData picks out. Text produced
    /// by Serialize therefore leaves no unknown keys for the final check when it is read back.
    /// </summary>
    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonResultRankingSoloBattle __data)
    {
        var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        jsonData["res"] = (DRAROTEC.SysJsonData)__data.res;
        jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
        jsonData["stat"] = (DRAROTEC.SysJsonData)__data.stat;
        // The nested results are serialized as JSON values.
        jsonData["questResult"] = SimJsonQuestResultDataSerializer.SerializeJsonData(__data.questResult);
        jsonData["rankingResult"] = SimJsonRankingResultDataSerializer.SerializeJsonData(__data.rankingResult);
        return jsonData;
    }
}

}
