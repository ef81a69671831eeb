/*
 * Maps the quest-continue reply, which carries only res, msg and stat, between SysJsonData and
 * SimJsonQuestContinue. DeserializeJsonData reads the three keys and then checks what is left, and
 * SerializeJsonData writes them back.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestContinue
	{
		public int res;
		public string msg;
		public int stat;
		
		/// <summary>
		/// msg starts as an empty string, so a reply whose msg fails Verify still yields
		/// string.Empty rather than null.
		/// </summary>
		public SimJsonQuestContinue()
		{
			msg = string.Empty;
		}
	}
	
	public class SimJsonQuestContinueSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonQuestContinue Deserialize(string __jsonText)
		{
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonQuestContinue __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static SimJsonQuestContinue DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestContinue d = new SimJsonQuestContinue();
			
			// res
			SysJsonData __res = __jsonData.Pickout("res");
			// res passes true to Verify, while msg and stat pass false.
			if(SysJsonUtil.Verify("SimJsonQuestContinue.res", ref __res, SysJsonType.Long, true))
			{
				d.res = (int)__res.GetLong();
			}
			// msg
			SysJsonData __msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonQuestContinue.msg", ref __msg, SysJsonType.String, false))
			{
				d.msg = __msg.GetString();
			}
			// stat
			SysJsonData __stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonQuestContinue.stat", ref __stat, SysJsonType.Long, false))
			{
				d.stat = (int)__stat.GetLong();
			}
			
			// Runs once res, msg and stat have been picked out.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestContinue", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestContinue __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (long)__data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long)__data.stat;
			return __jsonData;
		}
	}
}
