/*
 * Converts the guild offer response between JSON and SimJsonGuildOffer, a plain result carrying
 * res, stat and msg. Deserialize parses the text into a DRAROTEC.SysJsonData tree and passes it to
 * DeserializeJsonData. That method picks out res, msg and stat, copies each that Verify accepts,
 * and finishes with VerifyEmptyObject. Serialize renders the dictionary built by
 * SerializeJsonData.
 */
namespace Simulation
{
	public class SimJsonGuildOffer
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
	}
	
	public class SimJsonGuildOfferSerializer
	{
		public SimJsonGuildOfferSerializer() {}
		
		public static SimJsonGuildOffer Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}
		public static string Serialize(SimJsonGuildOffer __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGuildOffer DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// A new instance starts with res and stat 0 and msg empty, and keeps those values for
			// any key whose Verify returns false.
			SimJsonGuildOffer __data = new SimJsonGuildOffer();
			
			DRAROTEC.SysJsonData object_ = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffer.res", ref object_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null) == true)
			{
				__data.res = (int)object_.GetLong();
			}
			
			object_ = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffer.msg", ref object_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.msg = object_.GetString();
			}
			
			object_ = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffer.stat", ref object_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null) == true)
			{
				__data.stat = (int)object_.GetLong();
			}
			
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildOffer", __jsonData);
			return __data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildOffer __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// Keys are written in res, msg, stat order, the same order they are read.
			__jsonData["res"] = __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = __data.stat;
			
			return __jsonData;
		}
	}
}
