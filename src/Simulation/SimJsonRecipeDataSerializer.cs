/*
 * Converts SimJsonRecipeData to and from JSON with two required integer keys, itemId and num; the
 * string Deserialize and Serialize methods just wrap the SysJsonData methods below.
 */
namespace Simulation
{
	public class SimJsonRecipeDataSerializer
	{
		public static SimJsonRecipeData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRecipeData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRecipeData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRecipeData out__ = new SimJsonRecipeData();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("itemId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRecipeData.itemId", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				// The long is narrowed to int without a range check, so a value outside the int
				// range wraps instead of failing.
				out__.itemId = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("num");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRecipeData.num", ref item__, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.num = (int)item__.GetLong();
			}
			// This must stay after both Pickout calls, so only keys not read above remain to be
			// reported.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRecipeData", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRecipeData __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			// The ints are widened to long here, so writing never truncates.
			result["itemId"] = (DRAROTEC.SysJsonData)((long)__data.itemId);
			result["num"] = (DRAROTEC.SysJsonData)((long)__data.num);
			return result;
		}
	}
}
