/*
 * Converts the guild member list response between JSON and SimJsonGuildMemberList, which holds
 * three result fields plus an array of SimJsonGuildMemberData. DeserializeJsonData reads res, msg
 * and stat, then maps each entry of the guildMemberList list through
 * SimJsonGuildMemberDataSerializer.DeserializeJsonData. It calls VerifyEmptyObject once everything
 * is picked out. SerializeJsonData mirrors this, adding one serialized member per array element.
 */
namespace Simulation
{
	public class SimJsonGuildMemberList
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		/// <summary>
		/// Initialised to a zero-length array, so the field is non-null on a fresh object and after
		/// an absent or failed list.
		/// </summary>
		public SimJsonGuildMemberData[] guildMemberList = new SimJsonGuildMemberData[0];
	}
	
	public class SimJsonGuildMemberListSerializer
	{
		public SimJsonGuildMemberListSerializer() {}
		
		public static SimJsonGuildMemberList Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildMemberList __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildMemberList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonGuildMemberList __data = new SimJsonGuildMemberList();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberList.res", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.res = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberList.msg", ref object_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.msg = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberList.stat", ref object_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.stat = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("guildMemberList");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildMemberList.guildMemberList", ref object_, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null) == true)
			{
				// A new array replaces the default only when the list passes Verify. The member
				// deserializer returns its object whatever its own Verify calls return, so each
				// slot gets a member, with failed fields at their defaults.
				__data.guildMemberList = new SimJsonGuildMemberData[object_.Count];
				for(int cnt_ = 0; cnt_ < object_.Count; ++cnt_)
				{
					__data.guildMemberList[cnt_] = SimJsonGuildMemberDataSerializer.DeserializeJsonData(object_[cnt_]);
				}
			}
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildMemberList", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildMemberList __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			// Each member is serialized on its own and appended to guildMemberList; with an empty
			// array nothing is appended and the key is never assigned here.
			foreach(var guildMemberList_O_ in __data.guildMemberList)
			{
				DRAROTEC.SysJsonData guildMemberList_O_Json_ = SimJsonGuildMemberDataSerializer.SerializeJsonData(guildMemberList_O_);
				__jsonData["guildMemberList"].Add(guildMemberList_O_Json_);
			}
			
			return __jsonData;
		}
	}
}
