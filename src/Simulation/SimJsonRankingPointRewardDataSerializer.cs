/*
 * Converts SimJsonRankingPointRewardData to and from the DRAROTEC JSON tree. The string methods
 * parse or print text, while the JsonData methods are called by other serializers for nested
 * values. Deserializing reads point and pointReward, passes pointReward to
 * SimJsonRewardDataSerializer, and then calls VerifyEmptyObject on what is left of the object.
 * Serializing writes the same two keys.
 */
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingPointRewardDataSerializer
	{
		public static SimJsonRankingPointRewardData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingPointRewardData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingPointRewardData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingPointRewardData out__ = new SimJsonRankingPointRewardData();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("point");
			// A field is set only when Verify returns true; otherwise it keeps its initializer,
			// which is 0 for point and a new SimJsonRewardData for pointReward.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingPointRewardData.point", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.point = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("pointReward");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingPointRewardData.pointReward", ref item__, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
			{
				out__.pointReward = SimJsonRewardDataSerializer.DeserializeJsonData(item__);
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingPointRewardData", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingPointRewardData __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["point"] = (DRAROTEC.SysJsonData)((long)__data.point);
			result["pointReward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.pointReward);
			return result;
		}
	}
}
