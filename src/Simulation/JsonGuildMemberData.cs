/*
 * Converts one guild member record between JSON and SimJsonGuildMemberData. It works on its own
 * and as the element converter the friend-search and member-list serializers call for each list
 * entry. DeserializeJsonData picks out eight keys in declaration order, each verified with the
 * fourth Verify argument true, and copies a value only when Verify returns true. VerifyEmptyObject
 * runs after the last key. SerializeJsonData writes the same eight keys from the fields.
 */
namespace Simulation
{
	public class SimJsonGuildMemberData
	{
		public int guildId;
		public int userId;
		public string userName = string.Empty;
		public int level;
		public int role;
		/// <summary>
		/// joinTime is the only long field, so it keeps the full 64-bit value with no narrowing
		/// cast.
		/// </summary>
		public long joinTime;
		public int eventPoint;
		public int givePoint;
	}
	
	public class SimJsonGuildMemberDataSerializer
	{
		public SimJsonGuildMemberDataSerializer() {}
		
		public static SimJsonGuildMemberData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildMemberData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildMemberData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonGuildMemberData __data = new SimJsonGuildMemberData();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("guildId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.guildId", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				// Each int field here takes (int)GetLong(); in an unchecked context a value above
				// int.MaxValue wraps, so 2147483648 would read as -2147483648.
				__data.guildId = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("userId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.userId", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.userId = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("userName");
			// userName is verified as String; when Verify returns false the field keeps its
			// initial empty string, not null.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.userName", ref object_, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.userName = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("level");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.level", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.level = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("role");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.role", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.role = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("joinTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.joinTime", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.joinTime = object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("eventPoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.eventPoint", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.eventPoint = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("givePoint");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberData.givePoint", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.givePoint = (int)object_.GetLong();
			}
			
			// Called only after all eight Pickout calls, so it sees the object as those calls left
			// it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildMemberData", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildMemberData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// Keys are written in the same order they are read, and joinTime goes in as a long.
			__jsonData["guildId"] = __data.guildId;
			__jsonData["userId"] = __data.userId;
			__jsonData["userName"] = __data.userName;
			__jsonData["level"] = __data.level;
			__jsonData["role"] = __data.role;
			__jsonData["joinTime"] = __data.joinTime;
			__jsonData["eventPoint"] = __data.eventPoint;
			__jsonData["givePoint"] = __data.givePoint;
			
			return __jsonData;
		}
	}
}
