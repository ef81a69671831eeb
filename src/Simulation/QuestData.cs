using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Quest detail entry. The constructor sets the strings to empty and QuestQualifyData to an
	/// object, so unread fields are never null.
	/// </summary>
	public class SimJsonQuestData
	{		
		public int questId;
		public string eventMessage;
		public string eventLimit;
		public int numClear;
		public int score;
		public int friendScore;
		public int clearTime;
		public int friendClearTime;
		public string friendName;
		public int stamina;
		public int license;
		public string rule;
		public string scenario;
		/// <summary>
		/// The constructor creates this, so it stays non-null when the reply omits it.
		/// </summary>
		public SimJsonQuestQualifyData QuestQualifyData;
		
		public SimJsonQuestData()
		{
			eventMessage = string.Empty;
			eventLimit = string.Empty;
			friendName = string.Empty;
			rule = string.Empty;
			scenario = string.Empty;
			QuestQualifyData = new SimJsonQuestQualifyData();
		}
	}
	
	public class SimJsonQuestDataSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonQuestData Deserialize(string __jsonText)
		{
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonQuestData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		/// <summary>
		/// Fields are read in key order. A field that fails its check keeps the constructor
		/// default: empty string, 0 or a fresh QuestQualifyData.
		/// </summary>
		public static SimJsonQuestData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestData d = new SimJsonQuestData();
			
			// questId
			SysJsonData d13872 = __jsonData.Pickout("questId");
			if(SysJsonUtil.Verify("SimJsonQuestData.questId", ref d13872, SysJsonType.Long, true))
			{
				// The long is cast to int unchecked, so values outside the int range wrap.
				d.questId = (int)d13872.GetLong();
			}
			// eventMessage
			SysJsonData d13873 = __jsonData.Pickout("eventMessage");
			if(SysJsonUtil.Verify("SimJsonQuestData.eventMessage", ref d13873, SysJsonType.String, false))
			{
				d.eventMessage = d13873.GetString();
			}
			// eventLimit
			SysJsonData d13874 = __jsonData.Pickout("eventLimit");
			if(SysJsonUtil.Verify("SimJsonQuestData.eventLimit", ref d13874, SysJsonType.String, false))
			{
				d.eventLimit = d13874.GetString();
			}
			// numClear
			SysJsonData d13875 = __jsonData.Pickout("numClear");
			if(SysJsonUtil.Verify("SimJsonQuestData.numClear", ref d13875, SysJsonType.Long, true))
			{
				d.numClear = (int)d13875.GetLong();
			}
			// score
			SysJsonData d13876 = __jsonData.Pickout("score");
			if(SysJsonUtil.Verify("SimJsonQuestData.score", ref d13876, SysJsonType.Long, false))
			{
				d.score = (int)d13876.GetLong();
			}
			// friendScore
			SysJsonData d13877 = __jsonData.Pickout("friendScore");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendScore", ref d13877, SysJsonType.Long, false))
			{
				d.friendScore = (int)d13877.GetLong();
			}
			// clearTime
			SysJsonData d13878 = __jsonData.Pickout("clearTime");
			if(SysJsonUtil.Verify("SimJsonQuestData.clearTime", ref d13878, SysJsonType.Long, true))
			{
				d.clearTime = (int)d13878.GetLong();
			}
			// friendClearTime
			SysJsonData d13879 = __jsonData.Pickout("friendClearTime");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendClearTime", ref d13879, SysJsonType.Long, true))
			{
				d.friendClearTime = (int)d13879.GetLong();
			}
			// friendName
			SysJsonData d13880 = __jsonData.Pickout("friendName");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendName", ref d13880, SysJsonType.String, true))
			{
				d.friendName = d13880.GetString();
			}
			// stamina
			SysJsonData d13881 = __jsonData.Pickout("stamina");
			if(SysJsonUtil.Verify("SimJsonQuestData.stamina", ref d13881, SysJsonType.Long, false))
			{
				d.stamina = (int)d13881.GetLong();
			}
			// license
			SysJsonData d13882 = __jsonData.Pickout("license");
			if(SysJsonUtil.Verify("SimJsonQuestData.license", ref d13882, SysJsonType.Long, false))
			{
				d.license = (int)d13882.GetLong();
			}
			// rule
			SysJsonData d13883 = __jsonData.Pickout("rule");
			if(SysJsonUtil.Verify("SimJsonQuestData.rule", ref d13883, SysJsonType.String, false))
			{
				d.rule = d13883.GetString();
			}
			// scenario
			SysJsonData d13884 = __jsonData.Pickout("scenario");
			if(SysJsonUtil.Verify("SimJsonQuestData.scenario", ref d13884, SysJsonType.String, false))
			{
				d.scenario = d13884.GetString();
			}
			// QuestQualifyData
			SysJsonData d13885 = __jsonData.Pickout("QuestQualifyData");
			// Replaces the default object only when the reply holds a dictionary under this key.
			if(SysJsonUtil.Verify("SimJsonQuestData.QuestQualifyData", ref d13885, SysJsonType.Dictionary, false))
			{
				d.QuestQualifyData = SimJsonQuestQualifyDataSerializer.DeserializeJsonData(d13885);
			}
			
			// Runs after all known keys have been picked out, so only the keys this class does not
			// read are left to check.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestData", __jsonData);
			return d;
		}
		
		/// <summary>
		/// Writes every field, defaults included, so a default-built object still yields all
		/// fourteen keys.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonQuestData __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["questId"] = (long)__data.questId;
			__jsonData["eventMessage"] = __data.eventMessage;
			__jsonData["eventLimit"] = __data.eventLimit;
			__jsonData["numClear"] = (long)__data.numClear;
			__jsonData["score"] = (long)__data.score;
			__jsonData["friendScore"] = (long)__data.friendScore;
			__jsonData["clearTime"] = (long)__data.clearTime;
			__jsonData["friendClearTime"] = (long)__data.friendClearTime;
			__jsonData["friendName"] = __data.friendName;
			__jsonData["stamina"] = (long)__data.stamina;
			__jsonData["license"] = (long)__data.license;
			__jsonData["rule"] = __data.rule;
			__jsonData["scenario"] = __data.scenario;
			__jsonData["QuestQualifyData"] = SimJsonQuestQualifyDataSerializer.SerializeJsonData(__data.QuestQualifyData);
			return __jsonData;
		}
	}
}
