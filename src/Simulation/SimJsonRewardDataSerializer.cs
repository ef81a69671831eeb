/*
 * Converts between JSON text, the parsed tree and SimJsonRewardData. DeserializeJsonData reads
 * itemId and num as longs cast to int, isFirst as a bool and itemParameter as a long. A field
 * rejected by Verify keeps its default of 0 or false. The object-level check runs last.
 * SerializeJsonData writes all four keys back, and Serialize renders them as text.
 */
namespace Simulation {

public class SimJsonRewardDataSerializer
{
    public static SimJsonRewardData Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        return DeserializeJsonData(__jsonData);
    }

    public static string Serialize(SimJsonRewardData __data)
    { 	
		return SerializeJsonData(__data).ToString(true, true);
    }

    public static SimJsonRewardData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        var __data = new SimJsonRewardData();
        {
            var __jsonField = __jsonData.Pickout("itemId");
            // itemId and num both pass true as the fourth Verify argument; isFirst and
            // itemParameter pass false.
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRewardData.itemId",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.itemId = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("num");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRewardData.num",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // num uses the same long-to-int cast, so in an unchecked context a count above
                // int.MaxValue wraps instead of clamping.
                __data.num = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("isFirst");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRewardData.isFirst",
                ref __jsonField,
                DRAROTEC.SysJsonType.Bool,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // Read with GetBool after a Bool type check; if Verify fails, isFirst stays false.
                __data.isFirst = __jsonField.GetBool();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("itemParameter");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRewardData.itemParameter",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                false,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.itemParameter = (int)__jsonField.GetLong();
            }
        }

        // Comes after all four Pickout calls on the same object, so any added field must be picked
        // out before this.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRewardData", __jsonData);
        return __data;
    }

    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRewardData __data)
    {
        var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        // All four keys are always written, including isFirst=false and itemParameter=0.
        jsonData["itemId"] = (DRAROTEC.SysJsonData)__data.itemId;
        jsonData["num"] = (DRAROTEC.SysJsonData)__data.num;
        jsonData["isFirst"] = (DRAROTEC.SysJsonData)__data.isFirst;
        jsonData["itemParameter"] = (DRAROTEC.SysJsonData)__data.itemParameter;
        return jsonData;
    }
}

}
