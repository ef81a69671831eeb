/*
 * Models a rank record with three integer counters and a list of friend name and point entries,
 * and converts it to and from SysJsonData. Deserialization picks out each known key, builds every
 * friend entry through SimJsonCompeFriendInfoSerializer and then checks the object for leftover
 * keys. Serialization writes the same four keys back in the same order.
 */
namespace Simulation
{
	public class SimJsonCompeHunterRankInfo
	{
		public int hunterRankId;
		public int hunterPoint;
		public int rankUpPoint;
		/// <summary>
		/// Starts as an empty array, so the serialization loop has something to run over even when
		/// no friend list was read.
		/// </summary>
		public SimJsonCompeFriendInfo[] friend = new SimJsonCompeFriendInfo[0];

	} // class SimJsonCompeHunterRankInfo

	public class SimJsonCompeHunterRankInfoSerializer
	{
		public static SimJsonCompeHunterRankInfo Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeHunterRankInfoSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeHunterRankInfo __data)
		{
			return SimJsonCompeHunterRankInfoSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// All four Verify calls pass true as the last argument, and a field whose check fails
		/// keeps 0 or the empty array.
		/// </summary>
		public static SimJsonCompeHunterRankInfo DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeHunterRankInfo __data = new SimJsonCompeHunterRankInfo();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("hunterRankId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHunterRankInfo.hunterRankId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.hunterRankId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("hunterPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHunterRankInfo.hunterPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.hunterPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("rankUpPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHunterRankInfo.rankUpPoint", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.rankUpPoint = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("friend");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHunterRankInfo.friend", ref __node, DRAROTEC.SysJsonType.List, true)) {
				// Element i of the list becomes friend[i], so order is kept and a 2-element list
				// gives an array of length 2.
				__data.friend = new SimJsonCompeFriendInfo[__node.Count];
				for(int i = 0; i < __node.Count; i++) {
					__data.friend[i] = SimJsonCompeFriendInfoSerializer.DeserializeJsonData(__node[i]);
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeHunterRankInfo", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeHunterRankInfo __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// The ints are widened to long to match the Long type that DeserializeJsonData checks
			// for and reads with GetLong.
			__jsonData["hunterRankId"] = (DRAROTEC.SysJsonData)(long)__data.hunterRankId;
			__jsonData["hunterPoint"] = (DRAROTEC.SysJsonData)(long)__data.hunterPoint;
			__jsonData["rankUpPoint"] = (DRAROTEC.SysJsonData)(long)__data.rankUpPoint;
			// An empty friend array adds nothing, so the "friend" entry stays an empty list.
			__jsonData["friend"] = DRAROTEC.SysJsonData.CreateList();
			foreach(SimJsonCompeFriendInfo __value in __data.friend) {
				__jsonData["friend"].Add(SimJsonCompeFriendInfoSerializer.SerializeJsonData(__value));
			}
			return __jsonData;
		}

	} // class SimJsonCompeHunterRankInfoSerializer

} // namespace Simulation
