/*
 * Converts the guild level-up response between JSON text, a DRAROTEC.SysJsonData tree and
 * SimJsonGuildLevelUp. Deserialize parses the text and delegates to DeserializeJsonData. That
 * method picks out res, msg and stat in that order, copies each one whose Verify call returns
 * true, and calls VerifyEmptyObject last; fields that fail keep 0 or the empty string. Serialize
 * goes through SerializeJsonData, which writes the same three keys.
 */
namespace Simulation
{
	public class SimJsonGuildLevelUp
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
	}
	
	public class SimJsonGuildLevelUpSerializer
	{
		public SimJsonGuildLevelUpSerializer() {}
		
		public static SimJsonGuildLevelUp Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildLevelUp __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildLevelUp DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonGuildLevelUp __data = new SimJsonGuildLevelUp();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildLevelUp.res", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.res = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildLevelUp.msg", ref object_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.msg = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("stat");
			// stat passes false as the fourth Verify argument, as msg does, while res passes true;
			// otherwise the three checks differ only in key and type.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildLevelUp.stat", ref object_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.stat = (int)object_.GetLong();
			}
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildLevelUp", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildLevelUp __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			
			return __jsonData;
		}
	}
}
