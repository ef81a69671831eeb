/*
 * Defines a record that pairs a user id and name with a world id and quest id, and converts it to
 * and from JSON. All four keys are checked with the same true flag and the full double range. Each
 * value is copied into the object only when Verify succeeds, and VerifyEmptyObject runs after the
 * last one. SerializeJsonData writes the four fields back in the same order.
 */
namespace Simulation
{
	public class SimJsonWorldFriendData
	{
		public int userId;
		public int worldId;
		public int questId;
		/// <summary>
		/// Defaults to string.Empty, so a rejected name key leaves an empty string rather than
		/// null.
		/// </summary>
		public string name = string.Empty;
	}
	

	public class SimJsonWorldFriendDataSerializer
	{
		public SimJsonWorldFriendDataSerializer()
		{
		}

		public static SimJsonWorldFriendData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}

		public static string Serialize(SimJsonWorldFriendData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonWorldFriendData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonWorldFriendData ret = new SimJsonWorldFriendData();
			DRAROTEC.SysJsonData __data__userId = __jsonData.Pickout("userId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldFriendData.userId",ref __data__userId, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The three ids are read as longs and cast to int. In an unchecked context this
				// keeps only the low 32 bits, so 2147483648 comes back as -2147483648.
				ret.userId = (int)__data__userId.GetLong();
			}
			DRAROTEC.SysJsonData __data__worldId = __jsonData.Pickout("worldId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldFriendData.worldId",ref __data__worldId, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.worldId = (int)__data__worldId.GetLong();
			}
			DRAROTEC.SysJsonData __data__questId = __jsonData.Pickout("questId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldFriendData.questId",ref __data__questId, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.questId = (int)__data__questId.GetLong();
			}
			DRAROTEC.SysJsonData __data__name = __jsonData.Pickout("name");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldFriendData.name",ref __data__name, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.name = __data__name.GetString();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWorldFriendData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWorldFriendData __data)
		{
			// A new dictionary is made on each call, so nothing from an earlier call is carried
			// over.
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["userId"] = (DRAROTEC.SysJsonData)__data.userId;
			ret["worldId"] = (DRAROTEC.SysJsonData)__data.worldId;
			ret["questId"] = (DRAROTEC.SysJsonData)__data.questId;
			ret["name"] = (DRAROTEC.SysJsonData)__data.name;
			return ret;
		}
	}
}
