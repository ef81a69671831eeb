/*
 * Converts SimJsonRookieLoginBonusData to and from JSON through DRAROTEC.SysJsonData.
 * DeserializeJsonData reads days, remain, rewards, banner and bg in that order, marking each one
 * as required. It builds the rewards array by passing every list element to
 * SimJsonLoginBonusRewardDataSerializer. SerializeJsonData writes the same five keys and builds a
 * JSON list from the rewards array through the same element serializer. Deserialize and Serialize
 * are thin text wrappers over these two methods.
 */
namespace Simulation {

public class SimJsonRookieLoginBonusDataSerializer
{
    public static SimJsonRookieLoginBonusData Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        return DeserializeJsonData(__jsonData);
    }

    public static string Serialize(SimJsonRookieLoginBonusData __data)
    { 	
		return SerializeJsonData(__data).ToString(true, true);
    }

    public static SimJsonRookieLoginBonusData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
    {
        // Every field of this type is required when read.
        var __data = new SimJsonRookieLoginBonusData();
        {
            var __jsonField = __jsonData.Pickout("days");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRookieLoginBonusData.days",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // days is narrowed from long to int.
                __data.days = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("remain");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRookieLoginBonusData.remain",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.remain = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("rewards");
            // rewards must be present and must be a list; an empty list gives an empty array.
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRookieLoginBonusData.rewards",
                ref __jsonField,
                DRAROTEC.SysJsonType.List,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // The array is sized to the list count first and then filled by index, one reward
                // per entry.
                __data.rewards = new SimJsonLoginBonusRewardData[__jsonField.Count];
                // The array length and the loop bound both come from the same node's Count, so
                // each slot gets exactly one element. For example, a list of three entries gives
                // an array of length 3, filled at indexes 0, 1 and 2.
                for (var __index = 0; __index < __jsonField.Count; ++__index)
                {
                    // Each list element is deserialized by SimJsonLoginBonusRewardDataSerializer,
                    // so the format of a single reward is defined there, not here.
                    __data.rewards[__index] = SimJsonLoginBonusRewardDataSerializer.DeserializeJsonData(__jsonField[__index]);
                }
            }
            
        }

        {
            var __jsonField = __jsonData.Pickout("banner");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRookieLoginBonusData.banner",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                // As with days, a banner value outside the int range wraps: 2147483648 becomes
                // -2147483648 after the cast.
                __data.banner = (int)__jsonField.GetLong();
            }
        }

        {
            var __jsonField = __jsonData.Pickout("bg");
            if (DRAROTEC.SysJsonUtil.Verify(
                "SimJsonRookieLoginBonusData.bg",
                ref __jsonField,
                DRAROTEC.SysJsonType.Long,
                true,
                double.MinValue,
                double.MaxValue,
                null))
            {
                __data.bg = (int)__jsonField.GetLong();
            }
        }

        // Must follow all Pickout calls, so that only unknown keys remain.
        DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRookieLoginBonusData", __jsonData);
        return __data;
    }

    /// <summary>
    /// Writes exactly the five keys that DeserializeJsonData requires. Output that is read back
    /// therefore supplies every required key and leaves none unknown.
    /// </summary>
    public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRookieLoginBonusData __data)
    {
        var jsonData = DRAROTEC.SysJsonData.CreateDictionary();
        jsonData["days"] = (DRAROTEC.SysJsonData)__data.days;
        jsonData["remain"] = (DRAROTEC.SysJsonData)__data.remain;
        // Rewards are appended one by one under the rewards key; with an empty array the loop adds
        // nothing.
        jsonData["rewards"] = DRAROTEC.SysJsonData.CreateList();
        // __data.rewards must not be null here, because foreach over a null array throws
        // NullReferenceException. Array order is kept, so index i in the array becomes index i in
        // the JSON list.
        foreach (var __listitem in __data.rewards)
        {
            jsonData["rewards"].Add(SimJsonLoginBonusRewardDataSerializer.SerializeJsonData(__listitem));
        }        
        jsonData["banner"] = (DRAROTEC.SysJsonData)__data.banner;
        jsonData["bg"] = (DRAROTEC.SysJsonData)__data.bg;
        return jsonData;
    }
}

}
