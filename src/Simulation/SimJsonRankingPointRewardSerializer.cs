/*
 * Maps SimJsonRankingPointReward between text, the DRAROTEC JSON tree and the object, reading
 * point as a long and the nested reward object under the key reward. Here the reward check passes
 * true as Verify's fourth argument, where the PointRewardData serializer passes false.
 */
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingPointRewardSerializer
	{
		public static SimJsonRankingPointReward Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingPointReward __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingPointReward DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingPointReward out__ = new SimJsonRankingPointReward();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("point");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingPointReward.point", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				// The long is narrowed to int; in C#'s default unchecked context a value outside
				// the int range wraps, so 2147483648 becomes -2147483648.
				out__.point = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("reward");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingPointReward.reward", ref item__, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
			{
				out__.reward = SimJsonRewardDataSerializer.DeserializeJsonData(item__);
			}
			// Runs after each expected key has been picked out, so it is handed the object as
			// those Pickout calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingPointReward", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingPointReward __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["point"] = (DRAROTEC.SysJsonData)((long)__data.point);
			result["reward"] = SimJsonRewardDataSerializer.Serialize(__data.reward);
			return result;
		}
	}
}
