/*
 * Moves competition event status between JSON and a plain object. SimJsonCompeEventInfo holds the
 * values. Its serializer parses text into a SysJsonData tree and walks the keys one by one: it
 * removes each key with Pickout, checks the key's type and whether it is required through
 * SysJsonUtil.Verify, and then copies the value into a default-built object. The banner, friend
 * and reward entries are handed to their own serializers, and VerifyEmptyObject reports any key
 * left over. SerializeJsonData goes the other way, building a new dictionary from the fields in
 * the same key order.
 */
using System;

namespace Simulation
{
	/// <summary>
	/// Event status with friend points and reward lists. Arrays default to empty so the serialize
	/// loops never see null.
	/// </summary>
	public class SimJsonCompeEventInfo
	{
		/// <summary>
		/// Built at construction, so SerializeJsonData can pass a banner to the banner serializer
		/// even when the parsed response had none.
		/// </summary>
		public SimJsonBannerData banner = new SimJsonBannerData();
		public string limit = string.Empty;
		public SimJsonCompeFriendInfo[] friend = new SimJsonCompeFriendInfo[0];
		public SimJsonCompePointReward[] totalPointReward = new SimJsonCompePointReward[0];
		public SimJsonCompePointReward[] gainedTotalPointReward = new SimJsonCompePointReward[0];
		/// <summary>
		/// The remaining-time values are kept as raw strings, and nothing here parses them into
		/// times or numbers.
		/// </summary>
		public string dailyRemainingTime = string.Empty;
		public int dailyRank;
		public int dailyPoint;
		public string totalRemainingTime = string.Empty;
		public int totalRank;
		public int totalPoint;

	} // class SimJsonCompeEventInfo

	public class SimJsonCompeEventInfoSerializer
	{
		/// <summary>
		/// Parses the text and hands the whole tree to DeserializeJsonData, which removes the known
		/// keys from it as it reads.
		/// </summary>
		public static SimJsonCompeEventInfo Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeEventInfoSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeEventInfo __data)
		{
			return SimJsonCompeEventInfoSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Starts from a default object, so a field whose Verify call returns false keeps its
		/// initial value, whether the key was optional and absent or failed its check.
		/// </summary>
		public static SimJsonCompeEventInfo DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeEventInfo __data = new SimJsonCompeEventInfo();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("banner");
			// banner is optional. When absent, the default empty banner built by the field
			// initializer is kept.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.banner", ref __node, DRAROTEC.SysJsonType.Dictionary, false)) {
				__data.banner = SimJsonBannerDataSerializer.DeserializeJsonData(__node);
			}
			__node = __jsonData.Pickout("limit");
			// Required with type String, so the limit is taken as text exactly as sent.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.limit", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.limit = __node.GetString();
			}
			__node = __jsonData.Pickout("friend");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.friend", ref __node, DRAROTEC.SysJsonType.List, true)) {
				// The array is sized from the list count, so an empty JSON list gives an empty
				// array, not null.
				__data.friend = new SimJsonCompeFriendInfo[__node.Count];
				for(int i = 0; i < __node.Count; i++) {
					__data.friend[i] = SimJsonCompeFriendInfoSerializer.DeserializeJsonData(__node[i]);
				}
			}
			__node = __jsonData.Pickout("totalPointReward");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.totalPointReward", ref __node, DRAROTEC.SysJsonType.List, true)) {
				__data.totalPointReward = new SimJsonCompePointReward[__node.Count];
				for(int i = 0; i < __node.Count; i++) {
					// Each reward entry is built by its own serializer from the list item at the
					// same index, so the array keeps the JSON order.
					__data.totalPointReward[i] = SimJsonCompePointRewardSerializer.DeserializeJsonData(__node[i]);
				}
			}
			__node = __jsonData.Pickout("gainedTotalPointReward");
			// Optional, unlike totalPointReward. When missing, the empty default array stays.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.gainedTotalPointReward", ref __node, DRAROTEC.SysJsonType.List, false)) {
				__data.gainedTotalPointReward = new SimJsonCompePointReward[__node.Count];
				for(int i = 0; i < __node.Count; i++) {
					__data.gainedTotalPointReward[i] = SimJsonCompePointRewardSerializer.DeserializeJsonData(__node[i]);
				}
			}
			__node = __jsonData.Pickout("dailyRemainingTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.dailyRemainingTime", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.dailyRemainingTime = __node.GetString();
			}
			__node = __jsonData.Pickout("dailyRank");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.dailyRank", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				// The cast from long to int is unchecked by default in C#, so a value outside int
				// range wraps; for example, 2147483648 becomes -2147483648.
				__data.dailyRank = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("dailyPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.dailyPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.dailyPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalRemainingTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.totalRemainingTime", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.totalRemainingTime = __node.GetString();
			}
			__node = __jsonData.Pickout("totalRank");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.totalRank", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalRank = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEventInfo.totalPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalPoint = (int)__node.GetLong();
			}
			// Every known key must be picked out above this call, or it counts as unexpected.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeEventInfo", __jsonData);
			return __data;
		}

		/// <summary>
		/// Writes the keys in the same order the reader takes them and returns a new dictionary on
		/// each call.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeEventInfo __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// Nested data goes through the banner serializer, and the result is stored as a
			// sub-dictionary under "banner".
			__jsonData["banner"] = SimJsonBannerDataSerializer.SerializeJsonData(__data.banner);
			__jsonData["limit"] = (DRAROTEC.SysJsonData)__data.limit;
			// The required lists are created first, so an empty array is still written as an
			// empty list.
			__jsonData["friend"] = DRAROTEC.SysJsonData.CreateList();
			foreach(SimJsonCompeFriendInfo __value in __data.friend) {
				__jsonData["friend"].Add(SimJsonCompeFriendInfoSerializer.SerializeJsonData(__value));
			}
			__jsonData["totalPointReward"] = DRAROTEC.SysJsonData.CreateList();
			foreach(SimJsonCompePointReward __value in __data.totalPointReward) {
				__jsonData["totalPointReward"].Add(SimJsonCompePointRewardSerializer.SerializeJsonData(__value));
			}
			foreach(SimJsonCompePointReward __value in __data.gainedTotalPointReward) {
				__jsonData["gainedTotalPointReward"].Add(SimJsonCompePointRewardSerializer.SerializeJsonData(__value));
			}
			// Strings are written as they stand, and their empty defaults give "" for a freshly
			// built object.
			__jsonData["dailyRemainingTime"] = (DRAROTEC.SysJsonData)__data.dailyRemainingTime;
			__jsonData["dailyRank"] = (DRAROTEC.SysJsonData)(long)__data.dailyRank;
			__jsonData["dailyPoint"] = (DRAROTEC.SysJsonData)(long)__data.dailyPoint;
			__jsonData["totalRemainingTime"] = (DRAROTEC.SysJsonData)__data.totalRemainingTime;
			__jsonData["totalRank"] = (DRAROTEC.SysJsonData)(long)__data.totalRank;
			__jsonData["totalPoint"] = (DRAROTEC.SysJsonData)(long)__data.totalPoint;
			return __jsonData;
		}

	} // class SimJsonCompeEventInfoSerializer

} // namespace Simulation
