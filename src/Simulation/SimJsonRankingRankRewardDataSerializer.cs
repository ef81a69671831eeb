/*
 * Converts SimJsonRankingRankRewardData between text, the DRAROTEC JSON tree and the object.
 * Deserializing reads rankUpper and rankLower as longs and reads rankReward as a list whose items
 * each go through SimJsonRewardDataSerializer. Serializing writes the two bounds and then appends
 * each reward to the rankReward entry.
 */
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingRankRewardDataSerializer
	{
		public static SimJsonRankingRankRewardData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingRankRewardData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingRankRewardData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingRankRewardData out__ = new SimJsonRankingRankRewardData();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("rankUpper");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankRewardData.rankUpper", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.rankUpper = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("rankLower");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankRewardData.rankLower", ref item__, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.rankLower = (int)item__.GetLong();
			}
			DRAROTEC.SysJsonData itemArr_ = __jsonData.Pickout("rankReward");
			// Passes false as Verify's fourth argument, where both rank bounds pass true. If
			// Verify returns false, rankReward stays the zero-length array from its initializer.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankRewardData.rankReward", ref itemArr_, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				// The array is sized to the list's Count and filled by index, so element order is
				// kept; an empty list gives a zero-length array.
				out__.rankReward = new SimJsonRewardData[itemArr_.Count];
				for(int i=0;i<itemArr_.Count;i++)
				{
					out__.rankReward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(itemArr_[i]);
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingRankRewardData", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingRankRewardData __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["rankUpper"] = (DRAROTEC.SysJsonData)((long)__data.rankUpper);
			result["rankLower"] = (DRAROTEC.SysJsonData)((long)__data.rankLower);
			{
			foreach(var data in __data.rankReward){
			result["rankReward"].Add(SimJsonRewardDataSerializer.Serialize(data));
				}
			}
			return result;
		}
	}
}
