/*
 * Maps the quest-helper reply, a status triple plus a list of player entries, between SysJsonData
 * and SimJsonQuestHelper. DeserializeJsonData reads res, msg and stat, then builds the helper
 * array by passing each list entry to SimJsonPlayerDataSerializer. SerializeJsonData rebuilds the
 * list the same way.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestHelper
	{		
		public int res;
		public string msg;
		public int stat;
		public SimJsonPlayerData[] helper;
		
		/// <summary>
		/// helper starts as a zero-length array, so a reply whose helper key fails Verify still
		/// gives callers an array to iterate and gives SerializeJsonData an empty list.
		/// </summary>
		public SimJsonQuestHelper()
		{
			msg = string.Empty;
			helper = new SimJsonPlayerData[0];
		}
	}
	
	public class SimJsonQuestHelperSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonQuestHelper Deserialize(string __jsonText)
		{
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonQuestHelper __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static SimJsonQuestHelper DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestHelper d = new SimJsonQuestHelper();
			// res
			SysJsonData __res = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.res", ref __res, SysJsonType.Long, true))
			{
				d.res = (int)__res.GetLong();
			}
			// msg
			SysJsonData __msg = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.msg", ref __msg, SysJsonType.String, false))
			{
				d.msg = __msg.GetString();
			}
			// stat
			SysJsonData __stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.stat", ref __stat, SysJsonType.Long, false))
			{
				d.stat = (int)__stat.GetLong();
			}
			// helper
			SysJsonData __helper = __jsonData.Pickout("helper");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.helper", ref __helper, SysJsonType.List, true))
			{
				// Sized from Count, so an empty list gives a zero-length array; entries keep their
				// list order.
				d.helper = new SimJsonPlayerData[__helper.Count];
				for(int i = 0; i < __helper.Count; ++i){
					d.helper[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(__helper[i]); 
					}
			}
			
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestHelper", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestHelper __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (long)__data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long)__data.stat;
			// The list is created before the loop adds to it; a null helper array would make the
			// foreach throw.
			__jsonData["helper"] = SysJsonData.CreateList();
			foreach(SimJsonPlayerData e in __data.helper)
			{
				__jsonData["helper"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(e));
			}
			return __jsonData;
		}
	}
}
