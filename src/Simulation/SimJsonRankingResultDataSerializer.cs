/*
 * Converts SimJsonRankingResultData between text, the DRAROTEC JSON tree and the object. It reads
 * the point and rank counters as longs narrowed to int. It builds addendPointList and pointRewards
 * element by element, through SimJsonRankingAddendPointSerializer and
 * SimJsonRankingPointRewardDataSerializer. It takes nextPointReward as one nested object through
 * the latter. Every Verify call here passes false as its fourth argument. Serializing writes the
 * keys in the class's field order, with the two lists filled by appending.
 */
using System.Collections.Generic;
namespace Simulation
{
	public class SimJsonRankingResultDataSerializer
	{
		public static SimJsonRankingResultData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonRankingResultData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonRankingResultData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonRankingResultData out__ = new SimJsonRankingResultData();
			DRAROTEC.SysJsonData item_ = __jsonData.Pickout("beforeEventPoint");
			// Each counter is assigned only when Verify returns true; when it returns false the
			// counter stays 0 from the class.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.beforeEventPoint", ref item_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.beforeEventPoint = (int)item_.GetLong();
			}
			DRAROTEC.SysJsonData item__ = __jsonData.Pickout("eventPoint");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.eventPoint", ref item__, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.eventPoint = (int)item__.GetLong();
			}
			DRAROTEC.SysJsonData itemArr_ = __jsonData.Pickout("addendPointList");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.addendPointList", ref itemArr_, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				// addendPointList is rebuilt with one element per list item, in order; when Verify
				// returns false it keeps its zero-length initializer.
				out__.addendPointList = new SimJsonRankingAddendPoint[itemArr_.Count];
				for(int i=0;i<itemArr_.Count;i++)
				{
					out__.addendPointList[i] = SimJsonRankingAddendPointSerializer.DeserializeJsonData(itemArr_[i]);
				}
			}
			DRAROTEC.SysJsonData item___ = __jsonData.Pickout("beforeRank");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.beforeRank", ref item___, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.beforeRank = (int)item___.GetLong();
			}
			DRAROTEC.SysJsonData item____ = __jsonData.Pickout("rank");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.rank", ref item____, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.rank = (int)item____.GetLong();
			}
			DRAROTEC.SysJsonData item_____ = __jsonData.Pickout("pointRewards");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.pointRewards", ref item_____, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null))
			{
				// pointRewards follows the same per-item pattern, each item parsed as a whole
				// SimJsonRankingPointRewardData with its own point and pointReward keys.
				out__.pointRewards = new SimJsonRankingPointRewardData[item_____.Count];
				for(int i=0;i<item_____.Count;i++)
				{
					out__.pointRewards[i] = SimJsonRankingPointRewardDataSerializer.DeserializeJsonData(item_____[i]);
				}
			}
			DRAROTEC.SysJsonData item______ = __jsonData.Pickout("eventPointNextReward");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.eventPointNextReward", ref item______, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.eventPointNextReward = (int)item______.GetLong();
			}
			DRAROTEC.SysJsonData item_______ = __jsonData.Pickout("nextPointReward");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.nextPointReward", ref item_______, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null))
			{
				// nextPointReward is the only single nested object in this type; if Verify returns
				// false, the instance created by the field initializer is kept.
				out__.nextPointReward = SimJsonRankingPointRewardDataSerializer.DeserializeJsonData(item_______);
			}
			DRAROTEC.SysJsonData item________ = __jsonData.Pickout("gearPresentNum");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonRankingResultData.gearPresentNum", ref item________, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
			{
				out__.gearPresentNum = (int)item________.GetLong();
			}
			// Called after all nine keys have been picked out, so it sees the object as those
			// calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonRankingResultData", __jsonData);
			return out__; 
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonRankingResultData __data)
		{
			DRAROTEC.SysJsonData result = DRAROTEC.SysJsonData.CreateDictionary(); 
			result["beforeEventPoint"] = (DRAROTEC.SysJsonData)((long)__data.beforeEventPoint);
			result["eventPoint"] = (DRAROTEC.SysJsonData)((long)__data.eventPoint);
			{
			foreach(var data in __data.addendPointList){
			// Each addend point is turned into a JSON tree and appended in array order; an empty
			// array appends nothing.
			result["addendPointList"].Add(SimJsonRankingAddendPointSerializer.SerializeJsonData(data));
				}
			}
			result["beforeRank"] = (DRAROTEC.SysJsonData)((long)__data.beforeRank);
			result["rank"] = (DRAROTEC.SysJsonData)((long)__data.rank);
			{
			foreach(var data in __data.pointRewards){
			// Point rewards are appended in the same way, one tree per element in array order.
			result["pointRewards"].Add(SimJsonRankingPointRewardDataSerializer.SerializeJsonData(data));
				}
			}
			result["eventPointNextReward"] = (DRAROTEC.SysJsonData)((long)__data.eventPointNextReward);
			// Written as a nested object even when it still holds only its initializer values.
			result["nextPointReward"] = SimJsonRankingPointRewardDataSerializer.SerializeJsonData(__data.nextPointReward);
			result["gearPresentNum"] = (DRAROTEC.SysJsonData)((long)__data.gearPresentNum);
			return result;
		}
	}
}
