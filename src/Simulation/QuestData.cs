/*
 * Maps per-quest play data between SysJsonData and SimJsonQuestData, including a nested
 * qualification object. DeserializeJsonData starts from a constructed instance and reads each key
 * with Pickout and Verify. It narrows numbers from long to int and hands the QuestQualifyData key
 * to SimJsonQuestQualifyDataSerializer. SerializeJsonData writes every field back in the same
 * order and nests the qualification object the same way. Deserialize and Serialize wrap the pair
 * for text.
 */
using DRAROTEC;

namespace Simulation
{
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
		/// Both this field name and its JSON key start with an uppercase letter, unlike every other
		/// key in the class.
		/// </summary>
		public SimJsonQuestQualifyData QuestQualifyData;
		
		/// <summary>
		/// Every string starts empty and the qualification object is created up front. Fields whose
		/// keys fail Verify then read as string.Empty or a default object instead of null, and
		/// SerializeJsonData has an object to pass on.
		/// </summary>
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
		
		public static SimJsonQuestData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestData d = new SimJsonQuestData();
			
			// questId
			SysJsonData __questId = __jsonData.Pickout("questId");
			if(SysJsonUtil.Verify("SimJsonQuestData.questId", ref __questId, SysJsonType.Long, true))
			{
				d.questId = (int)__questId.GetLong();
			}
			// eventMessage
			SysJsonData __eventMessage = __jsonData.Pickout("eventMessage");
			// eventMessage, eventLimit, score, friendScore, stamina, license, rule, scenario and
			// QuestQualifyData pass false to Verify; questId, numClear, clearTime, friendClearTime
			// and friendName pass true.
			if(SysJsonUtil.Verify("SimJsonQuestData.eventMessage", ref __eventMessage, SysJsonType.String, false))
			{
				d.eventMessage = __eventMessage.GetString();
			}
			// eventLimit
			SysJsonData __eventLimit = __jsonData.Pickout("eventLimit");
			if(SysJsonUtil.Verify("SimJsonQuestData.eventLimit", ref __eventLimit, SysJsonType.String, false))
			{
				d.eventLimit = __eventLimit.GetString();
			}
			// numClear
			SysJsonData __numClear = __jsonData.Pickout("numClear");
			if(SysJsonUtil.Verify("SimJsonQuestData.numClear", ref __numClear, SysJsonType.Long, true))
			{
				// numClear is read like the other counters: a Long check, then an int cast,
				// leaving 0 when Verify fails.
				d.numClear = (int)__numClear.GetLong();
			}
			// score
			SysJsonData __score = __jsonData.Pickout("score");
			if(SysJsonUtil.Verify("SimJsonQuestData.score", ref __score, SysJsonType.Long, false))
			{
				d.score = (int)__score.GetLong();
			}
			// friendScore
			SysJsonData __friendScore = __jsonData.Pickout("friendScore");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendScore", ref __friendScore, SysJsonType.Long, false))
			{
				d.friendScore = (int)__friendScore.GetLong();
			}
			// clearTime
			SysJsonData __clearTime = __jsonData.Pickout("clearTime");
			// Times are plain ints narrowed from long; under the default unchecked cast,
			// 2147483648, one past int.MaxValue, wraps to -2147483648.
			if(SysJsonUtil.Verify("SimJsonQuestData.clearTime", ref __clearTime, SysJsonType.Long, true))
			{
				d.clearTime = (int)__clearTime.GetLong();
			}
			// friendClearTime
			SysJsonData __friendClearTime = __jsonData.Pickout("friendClearTime");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendClearTime", ref __friendClearTime, SysJsonType.Long, true))
			{
				d.friendClearTime = (int)__friendClearTime.GetLong();
			}
			// friendName
			SysJsonData __friendName = __jsonData.Pickout("friendName");
			if(SysJsonUtil.Verify("SimJsonQuestData.friendName", ref __friendName, SysJsonType.String, true))
			{
				d.friendName = __friendName.GetString();
			}
			// stamina
			SysJsonData __stamina = __jsonData.Pickout("stamina");
			if(SysJsonUtil.Verify("SimJsonQuestData.stamina", ref __stamina, SysJsonType.Long, false))
			{
				d.stamina = (int)__stamina.GetLong();
			}
			// license
			SysJsonData __license = __jsonData.Pickout("license");
			if(SysJsonUtil.Verify("SimJsonQuestData.license", ref __license, SysJsonType.Long, false))
			{
				d.license = (int)__license.GetLong();
			}
			// rule
			SysJsonData __rule = __jsonData.Pickout("rule");
			if(SysJsonUtil.Verify("SimJsonQuestData.rule", ref __rule, SysJsonType.String, false))
			{
				d.rule = __rule.GetString();
			}
			// scenario
			SysJsonData __scenario = __jsonData.Pickout("scenario");
			if(SysJsonUtil.Verify("SimJsonQuestData.scenario", ref __scenario, SysJsonType.String, false))
			{
				d.scenario = __scenario.GetString();
			}
			// QuestQualifyData
			SysJsonData __QuestQualifyData = __jsonData.Pickout("QuestQualifyData");
			// When Verify fails, the default qualification object made by the constructor stays in
			// place.
			if(SysJsonUtil.Verify("SimJsonQuestData.QuestQualifyData", ref __QuestQualifyData, SysJsonType.Dictionary, false))
			{
				d.QuestQualifyData = SimJsonQuestQualifyDataSerializer.DeserializeJsonData(__QuestQualifyData);
			}
			
			// Checks the object after all fourteen keys have been picked out.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestData", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestData __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			// Mirrors DeserializeJsonData key for key, including the uppercase QuestQualifyData
			// key, so text from Serialize uses the same key names the reader looks for.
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
