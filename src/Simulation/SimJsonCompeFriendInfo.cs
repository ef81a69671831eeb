/*
 * Models a name and point pair and converts it to and from SysJsonData.
 * SimJsonCompeHunterRankInfoSerializer builds each element of its friend array with
 * DeserializeJsonData and writes each one back with SerializeJsonData.
 */
using System;

namespace Simulation
{
	public class SimJsonCompeFriendInfo
	{
		/// <summary>
		/// name defaults to empty and point to 0, and these are the values kept when a key's Verify
		/// check fails.
		/// </summary>
		public string name = string.Empty;
		public int point;

	} // class SimJsonCompeFriendInfo

	public class SimJsonCompeFriendInfoSerializer
	{
		public static SimJsonCompeFriendInfo Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeFriendInfoSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeFriendInfo __data)
		{
			return SimJsonCompeFriendInfoSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonCompeFriendInfo DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeFriendInfo __data = new SimJsonCompeFriendInfo();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("name");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeFriendInfo.name", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.name = __node.GetString();
			}
			__node = __jsonData.Pickout("point");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeFriendInfo.point", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.point = (int)__node.GetLong();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeFriendInfo", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeFriendInfo __data)
		{
			// point is widened to long on write and narrowed back to int on read, so any int value
			// round-trips unchanged.
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["name"] = (DRAROTEC.SysJsonData)__data.name;
			__jsonData["point"] = (DRAROTEC.SysJsonData)(long)__data.point;
			return __jsonData;
		}

	} // class SimJsonCompeFriendInfoSerializer

} // namespace Simulation
