using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Reply listing helper players. The helper array starts empty, never null.
	/// </summary>
	public class SimJsonQuestHelper
	{		
		public int res;
		public string msg;
		public int stat;
		public SimJsonPlayerData[] helper;
		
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
		
		/// <summary>
		/// When the helper list is missing or of the wrong type, the empty array from the
		/// constructor stays in place.
		/// </summary>
		public static SimJsonQuestHelper DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestHelper d = new SimJsonQuestHelper();
			// res
			SysJsonData d13885 = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.res", ref d13885, SysJsonType.Long, true))
			{
				d.res = (int)d13885.GetLong();
			}
			// msg
			SysJsonData d13886 = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.msg", ref d13886, SysJsonType.String, false))
			{
				d.msg = d13886.GetString();
			}
			// stat
			SysJsonData d13887 = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.stat", ref d13887, SysJsonType.Long, false))
			{
				d.stat = (int)d13887.GetLong();
			}
			// helper
			SysJsonData d13888 = __jsonData.Pickout("helper");
			if(SysJsonUtil.Verify("SimJsonQuestHelper.helper", ref d13888, SysJsonType.List, true))
			{
				// The size comes from the list count, and each entry is mapped by the player data
				// serializer.
				d.helper = new SimJsonPlayerData[d13888.Count];
				for(int i = 0; i < d13888.Count; ++i){
					d.helper[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(d13888[i]); 
					}
			}
			
			// Runs after all four keys have been picked out, so only the other keys are checked.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestHelper", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestHelper __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (long)__data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long)__data.stat;
			__jsonData["helper"] = SysJsonData.CreateList();
			// An empty helper array adds no elements to the helper entry.
			foreach(SimJsonPlayerData e in __data.helper)
			{
				__jsonData["helper"].Add(SimJsonPlayerDataSerializer.Serialize(e));
			}
			return __jsonData;
		}
	}
}
