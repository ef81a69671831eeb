/*
 * Moves the outcome of one competition run between JSON and an object. The serializer parses text
 * into a SysJsonData tree and takes out each of eight keys by name. It checks each key's type
 * through SysJsonUtil.Verify and copies the value into SimJsonCompeEventResultData, then reports
 * leftover keys. Serializing builds a fresh dictionary with the same eight keys.
 */
using System;

namespace Simulation
{
	/// <summary>
	/// Result of one competition run, with rank and total rank before and after. All keys are
	/// required.
	/// </summary>
	public class SimJsonCompeEventResultData
	{
		/// <summary>
		/// rank is read and written as a string, unlike the numeric order and totalRank fields.
		/// </summary>
		public string rank = string.Empty;
		public int rankPoint;
		public int order;
		public int orderPoint;
		public int totalEventPoint;
		/// <summary>
		/// totalRank and totalRankBefore sit side by side, so a caller can compare standings from
		/// one response; no difference is computed here.
		/// </summary>
		public int totalRank;
		public int totalRankBefore;
		public string dailyRemainingTime = string.Empty;

	} // class SimJsonCompeEventResultData

	public class SimJsonCompeEventResultDataSerializer
	{
		/// <summary>
		/// Parses the text into a tree and passes it on; the tree is emptied of known keys during
		/// the read.
		/// </summary>
		public static SimJsonCompeEventResultData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeEventResultDataSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeEventResultData __data)
		{
			return SimJsonCompeEventResultDataSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Keys are read in declaration order, but order does not matter because each is removed by
		/// name.
		/// </summary>
		public static SimJsonCompeEventResultData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// A field whose Verify call returns false keeps this default: 0 for numbers and "" for
			// strings.
			SimJsonCompeEventResultData __data = new SimJsonCompeEventResultData();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("rank");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.rank", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.rank = __node.GetString();
			}
			__node = __jsonData.Pickout("rankPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.rankPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				// The unchecked long-to-int cast wraps values beyond int range; for example,
				// 4294967297 becomes 1.
				__data.rankPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("order");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.order", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.order = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("orderPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.orderPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.orderPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalEventPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.totalEventPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalEventPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalRank");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.totalRank", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalRank = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalRankBefore");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.totalRankBefore", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalRankBefore = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("dailyRemainingTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventResultData.dailyRemainingTime", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.dailyRemainingTime = __node.GetString();
			}
			// Keys left over after all eight reads are reported here.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeEventResultData", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeEventResultData __data)
		{
			// Strings default to empty, so a freshly built object serializes with "" rather than
			// null.
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// Every key is written back, including the string fields, which default to "" when
			// nothing was set.
			__jsonData["rank"] = (DRAROTEC.SysJsonData)__data.rank;
			__jsonData["rankPoint"] = (DRAROTEC.SysJsonData)(long)__data.rankPoint;
			__jsonData["order"] = (DRAROTEC.SysJsonData)(long)__data.order;
			__jsonData["orderPoint"] = (DRAROTEC.SysJsonData)(long)__data.orderPoint;
			__jsonData["totalEventPoint"] = (DRAROTEC.SysJsonData)(long)__data.totalEventPoint;
			__jsonData["totalRank"] = (DRAROTEC.SysJsonData)(long)__data.totalRank;
			__jsonData["totalRankBefore"] = (DRAROTEC.SysJsonData)(long)__data.totalRankBefore;
			__jsonData["dailyRemainingTime"] = (DRAROTEC.SysJsonData)__data.dailyRemainingTime;
			return __jsonData;
		}

	} // class SimJsonCompeEventResultDataSerializer

} // namespace Simulation
