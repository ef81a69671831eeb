/*
 * Converts the guild expulsion response between JSON text, a DRAROTEC.SysJsonData tree and a
 * SimJsonGuildExpulsion object. Deserialize parses the text and hands the tree to
 * DeserializeJsonData. That method reads res, msg and stat in turn and leaves a field at its
 * default when Verify returns false. Serialize builds a dictionary with SerializeJsonData and
 * renders it with ToString. VerifyEmptyObject runs only after all three keys have been picked out.
 */
namespace Simulation
{
	public class SimJsonGuildExpulsion
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
	}
	
	public class SimJsonGuildExpulsionSerializer
	{
		public SimJsonGuildExpulsionSerializer() {}
		
		public static SimJsonGuildExpulsion Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildExpulsion __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildExpulsion DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonGuildExpulsion __data = new SimJsonGuildExpulsion();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildExpulsion.res", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				// The explicit int cast of the long keeps only its low 32 bits in an unchecked
				// context, so 4294967297 would read as 1.
				__data.res = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildExpulsion.msg", ref object_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.msg = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildExpulsion.stat", ref object_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.stat = (int)object_.GetLong();
			}
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildExpulsion", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildExpulsion __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			
			return __jsonData;
		}
	}
}
