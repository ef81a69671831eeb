/*
 * Converts SimJsonRankingRankReward between text, the DRAROTEC JSON tree and the object, with the
 * reward list stored under the key reward and each element handled by SimJsonRewardDataSerializer.
 */
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingRankRewardSerializer
	{
		public static SimJsonRankingRankReward Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingRankReward __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingRankReward DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingRankReward out__ = new SimJsonRankingRankReward();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("rankUpper");
			// rankUpper and rankLower are read independently and never compared here, so rankUpper
			// 10 with rankLower 1 is accepted as given.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankReward.rankUpper", ref item_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.rankUpper = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("rankLower");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankReward.rankLower", ref item__, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				out__.rankLower = (int)item__.GetLong();
			}
			DRAROTEC.SysJsonData itemArr_ = __jsonData.Pickout("reward");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingRankReward.reward", ref itemArr_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// One SimJsonRewardData is built per list item, in list order, so three items give
				// reward[0] to reward[2].
				out__.reward = new SimJsonRewardData[itemArr_.Count];
				for(int i=0;i<itemArr_.Count;i++)
				{
					out__.reward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(itemArr_[i]);
				}
			}
			// Called last so it sees the object after all three keys have been picked out.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingRankReward", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingRankReward __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["rankUpper"] = (DRAROTEC.SysJsonData)((long)__data.rankUpper);
			result["rankLower"] = (DRAROTEC.SysJsonData)((long)__data.rankLower);
			{
			// Elements are appended in array order; a zero-length reward array adds no element.
			foreach(var data in __data.reward){
			result["reward"].Add(SimJsonRewardDataSerializer.Serialize(data));
				}
			}
			return result;
		}
	}
}
