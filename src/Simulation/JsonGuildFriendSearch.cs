/*
 * Converts the guild friend search response, three result fields plus an array of guild members,
 * between JSON and SimJsonGuildFriendSearch. DeserializeJsonData reads res, msg and stat, then
 * turns each entry of the guildMemberList list into a SimJsonGuildMemberData through
 * SimJsonGuildMemberDataSerializer. SerializeJsonData goes the other way, one member at a time.
 * Fields whose Verify call returns false keep their defaults, including the empty member array.
 */
namespace Simulation
{
	public class SimJsonGuildFriendSearch
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		/// <summary>
		/// Starts as an empty array rather than null, so it can be iterated even when the list key
		/// was absent or failed Verify.
		/// </summary>
		public SimJsonGuildMemberData[] guildMemberList = new SimJsonGuildMemberData[0];
	}
	
	public class SimJsonGuildFriendSearchSerializer
	{
		public SimJsonGuildFriendSearchSerializer() {}
		
		public static SimJsonGuildFriendSearch Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildFriendSearch __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildFriendSearch DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonGuildFriendSearch __data = new SimJsonGuildFriendSearch();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildFriendSearch.res", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.res = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildFriendSearch.msg", ref object_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.msg = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildFriendSearch.stat", ref object_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.stat = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("guildMemberList");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildFriendSearch.guildMemberList", ref object_, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null) == true)
			{
				// The array is sized from object_.Count and filled by index in list order; a list
				// of 3 entries fills indices 0, 1 and 2.
				__data.guildMemberList = new SimJsonGuildMemberData[object_.Count];
				for(int cnt_ = 0; cnt_ < object_.Count; ++cnt_)
				{
					__data.guildMemberList[cnt_] = SimJsonGuildMemberDataSerializer.DeserializeJsonData(object_[cnt_]);
				}
			}
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildFriendSearch", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildFriendSearch __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			// For an empty array the loop body never runs, so this method assigns no
			// guildMemberList key at all.
			foreach(var guildMemberList_O_ in __data.guildMemberList)
			{
				DRAROTEC.SysJsonData guildMemberList_O_Json_ = SimJsonGuildMemberDataSerializer.SerializeJsonData(guildMemberList_O_);
				__jsonData["guildMemberList"].Add(guildMemberList_O_Json_);
			}
			
			return __jsonData;
		}
	}
}
