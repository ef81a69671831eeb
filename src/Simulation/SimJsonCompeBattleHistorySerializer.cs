/*
 * Converts SimJsonCompeBattleHistory to and from JSON. DeserializeJsonData reads the battleHistory
 * and rankingHistory lists and builds each element through the record serializers.
 * SerializeJsonData adds each array element back under the same keys. The text entry points wrap
 * these calls with SysJsonData parsing and ToString.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeBattleHistorySerializer
	{
		public static SimJsonCompeBattleHistory Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonCompeBattleHistory __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		public static SimJsonCompeBattleHistory DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeBattleHistory __data = new SimJsonCompeBattleHistory ();
			DRAROTEC.SysJsonData battleHistory = __jsonData.Pickout ("battleHistory");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleHistory.battleHistory", ref battleHistory, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				// Only reached when Verify accepts the value as a list; otherwise the field keeps
				// its empty default array.
				__data.battleHistory = new SimJsonCompeBattleRecord[battleHistory.Count];
				for (int i = 0; i < battleHistory.Count; ++i)
				{
					__data.battleHistory[i] = SimJsonCompeBattleRecordSerializer.DeserializeJsonData (battleHistory[i]);
				}
			}
			DRAROTEC.SysJsonData rankingHistory = __jsonData.Pickout ("rankingHistory");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleHistory.rankingHistory", ref rankingHistory, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
			{
				__data.rankingHistory = new SimJsonCompeRankingRecord[rankingHistory.Count];
				for (int i = 0; i < rankingHistory.Count; ++i)
				{
					__data.rankingHistory[i] = SimJsonCompeRankingRecordSerializer.DeserializeJsonData (rankingHistory[i]);
				}
			}
			// Both keys are picked out before this check runs on what remains of the object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonCompeBattleHistory", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonCompeBattleHistory __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			// Element order is kept, so record i in the array becomes item i of the output list;
			// an empty array adds no items.
			foreach(SimJsonCompeBattleRecord battleHistory in __data.battleHistory)
			{
				__jsonData["battleHistory"].Add (SimJsonCompeBattleRecordSerializer.SerializeJsonData (battleHistory));
			}
			foreach(SimJsonCompeRankingRecord rankingHistory in __data.rankingHistory)
			{
				__jsonData["rankingHistory"].Add (SimJsonCompeRankingRecordSerializer.SerializeJsonData (rankingHistory));
			}
			return __jsonData;
		}
	}
}
