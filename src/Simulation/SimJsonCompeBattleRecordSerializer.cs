/*
 * Converts a single SimJsonCompeBattleRecord to and from JSON with the same pick, verify and
 * assign steps used by the other serializers here. All four keys pass true to Verify. date and
 * rank stay strings, while order and score travel as long.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeBattleRecordSerializer
	{
		public static SimJsonCompeBattleRecord Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			return DeserializeJsonData (jsonData);
		}

		public static string Serialize (SimJsonCompeBattleRecord __data)
		{
			return SerializeJsonData (__data).ToString (true, true);
		}

		public static SimJsonCompeBattleRecord DeserializeJsonData (DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeBattleRecord __data = new SimJsonCompeBattleRecord ();
			DRAROTEC.SysJsonData date = __jsonData.Pickout ("date");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleRecord.date", ref date, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				__data.date = date.GetString ();
			}
			DRAROTEC.SysJsonData order = __jsonData.Pickout ("order");
			// The (int) narrowing keeps the low 32 bits of the long in the default unchecked
			// context; for example, 2147483648 becomes -2147483648.
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleRecord.order", ref order, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.order = (int)order.GetLong ();
			}
			DRAROTEC.SysJsonData rank = __jsonData.Pickout ("rank");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleRecord.rank", ref rank, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
			{
				__data.rank = rank.GetString ();
			}
			DRAROTEC.SysJsonData score = __jsonData.Pickout ("score");
			if (DRAROTEC.SysJsonUtil.Verify ("SimJsonCompeBattleRecord.score", ref score, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
			{
				__data.score = (int)score.GetLong ();
			}
			// Checked only after date, order, rank and score have all been picked out.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject ("SimJsonCompeBattleRecord", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData (SimJsonCompeBattleRecord __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary ();
			__jsonData["date"] = (__data.date);
			// Widened to long to match the GetLong read in DeserializeJsonData, so any int value
			// round-trips.
			__jsonData["order"] = ((long)__data.order);
			__jsonData["rank"] = (__data.rank);
			__jsonData["score"] = ((long)__data.score);
			return __jsonData;
		}
	}
}
