/*
 * Holds the outcome of a finished quest and converts it between that object and a JSON dictionary.
 * Deserialize parses text into a SysJsonData and hands it to DeserializeJsonData. That method
 * removes each known key with Pickout, checks it with SysJsonUtil.Verify, and copies it into a new
 * SimJsonQuestResultData. Nested rewards, player entries and first-face bonuses are passed to
 * their own serializers. Serialize runs the other way through SerializeJsonData, and the
 * conversion methods are static and keep no state between calls.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Result of a finished quest: rewards, experience before and after, record times and bonuses.
	/// </summary>
	public class SimJsonQuestResultData
	{
		public int questId;
		public int gold;
		public int exp;
		/// <summary>
		/// The before and after level, exp and next-exp values are stored side by side; nothing in
		/// this class checks that afterLevel is at least beforeLevel or that exp matches the
		/// difference between them.
		/// </summary>
		public int beforeLevel;
		public int beforeExp;
		public int beforeExpNext;
		public int afterLevel;
		public int afterExp;
		public int afterExpNext;
		public int staminaMaxUp;
		public int costMaxUp;
		public int friendMaxUp;
		/// <summary>
		/// Reward objects and arrays start non-null so serializing a default instance does not
		/// throw on a missing value.
		/// </summary>
		public SimJsonRewardData bossReward = new SimJsonRewardData();
		public SimJsonRewardData compReward = new SimJsonRewardData();
		public SimJsonRewardData dayReward = new SimJsonRewardData();
		public SimJsonRewardData[] dropItems = new SimJsonRewardData[0];
		public int gearPresentNum;
		/// <summary>
		/// Starts as an empty string, so a result read without a scenario key still holds non-null
		/// text; when the key is present, GetString replaces it.
		/// </summary>
		public string scenario = string.Empty;
		public SimJsonPlayerData[] stranger = new SimJsonPlayerData[0];
		public SimJsonFirstFaceBonusData[] firstFaceBonus = new SimJsonFirstFaceBonusData[0];
		public int clearTime;
		public int bestTime;
		public bool isNewRecord;
		public bool isContinue;
		public bool isNoContinueBonus;
		public int noContinueGold;
		public SimJsonRewardData[] noContinueReward = new SimJsonRewardData[0];
		public bool isTimeBonus;
		public bool isClearTimeBonus;
		/// <summary>
		/// timeColor and timeGrade are carried as plain ints in both directions; this class gives
		/// them no meaning and applies no range to them.
		/// </summary>
		public int timeColor;
		public int timeGrade;
		public int timeBonusGold;
		public SimJsonRewardData[] timeBonusReward = new SimJsonRewardData[0];
	}

	/// <summary>
	/// Converts quest result data to and from a JSON dictionary whose keys match the field names.
	/// </summary>
	public class SimJsonQuestResultDataSerializer
	{
		/// <summary>
		/// There is nothing to set up, since every conversion method is static and can be called
		/// without an instance.
		/// </summary>
		public SimJsonQuestResultDataSerializer()
		{
		}

		/// <summary>
		/// Parsing and reading are two steps: the text becomes a SysJsonData first, then
		/// DeserializeJsonData consumes it. A caller that already holds a parsed SysJsonData can
		/// call the second step alone.
		/// </summary>
		public static SimJsonQuestResultData Deserialize(string __jsonText)
		{
			var jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		/// <summary>
		/// The dictionary comes from SerializeJsonData; the meaning of the two ToString flags
		/// belongs to SysJsonData.
		/// </summary>
		public static string Serialize(SimJsonQuestResultData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Fields verified with the required flag false are optional; when absent they keep the
		/// defaults set in SimJsonQuestResultData, such as zero, false or an empty array.
		/// </summary>
		public static SimJsonQuestResultData DeserializeJsonData(SysJsonData __jsonData)
		{
			// Every block below follows one shape: Pickout removes the key, Verify checks it
			// against the expected SysJsonType and required flag, and the value is copied only
			// when Verify returns true. Verify takes the value by ref, so the read uses whatever
			// Verify leaves there.
			var ret = new SimJsonQuestResultData();

			var jsonQuestId = __jsonData.Pickout("questId");
			// The core result fields from questId to afterExpNext are all required, while the
			// max-up counters after them are optional.
			if (SysJsonUtil.Verify("SimJsonQuestResultData.questId", ref jsonQuestId, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// Read as long and cast to int; a value past the int range wraps rather than being
				// rejected.
				ret.questId = (int) jsonQuestId.GetLong();
			}

			var jsonGold = __jsonData.Pickout("gold");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.gold", ref jsonGold, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// Worked example of the narrowing cast: a gold value of 2147483648 in the JSON
				// becomes -2147483648 in the field, and 4294967297 becomes 1.
				ret.gold = (int) jsonGold.GetLong();
			}

			var jsonExp = __jsonData.Pickout("exp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.exp", ref jsonExp, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.exp = (int) jsonExp.GetLong();
			}

			var jsonBeforeLevel = __jsonData.Pickout("beforeLevel");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.beforeLevel", ref jsonBeforeLevel, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.beforeLevel = (int) jsonBeforeLevel.GetLong();
			}

			var jsonBeforeExp = __jsonData.Pickout("beforeExp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.beforeExp", ref jsonBeforeExp, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.beforeExp = (int) jsonBeforeExp.GetLong();
			}

			var jsonBeforeExpNext = __jsonData.Pickout("beforeExpNext");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.beforeExpNext", ref jsonBeforeExpNext, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.beforeExpNext = (int) jsonBeforeExpNext.GetLong();
			}

			var jsonAfterLevel = __jsonData.Pickout("afterLevel");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.afterLevel", ref jsonAfterLevel, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.afterLevel = (int) jsonAfterLevel.GetLong();
			}

			var jsonAfterExp = __jsonData.Pickout("afterExp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.afterExp", ref jsonAfterExp, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.afterExp = (int) jsonAfterExp.GetLong();
			}

			var jsonAfterExpNext = __jsonData.Pickout("afterExpNext");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.afterExpNext", ref jsonAfterExpNext, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.afterExpNext = (int) jsonAfterExpNext.GetLong();
			}

			// When the three max-up keys are absent they stay at zero, and SerializeJsonData then
			// writes them out as 0. A round trip of a minimal input therefore gains these keys.
			var jsonStaminaMaxUp = __jsonData.Pickout("staminaMaxUp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.staminaMaxUp", ref jsonStaminaMaxUp, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.staminaMaxUp = (int) jsonStaminaMaxUp.GetLong();
			}

			var jsonCostMaxUp = __jsonData.Pickout("costMaxUp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.costMaxUp", ref jsonCostMaxUp, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.costMaxUp = (int) jsonCostMaxUp.GetLong();
			}

			var jsonFriendMaxUp = __jsonData.Pickout("friendMaxUp");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.friendMaxUp", ref jsonFriendMaxUp, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.friendMaxUp = (int) jsonFriendMaxUp.GetLong();
			}

			var jsonBossReward = __jsonData.Pickout("bossReward");
			// The reward objects are optional; when absent the field keeps its preset empty
			// SimJsonRewardData instead of becoming null.
			if (SysJsonUtil.Verify("SimJsonQuestResultData.bossReward", ref jsonBossReward, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)) {
				// The object returned by the reward serializer replaces the preset instance; the
				// preset is not filled in place.
				ret.bossReward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonBossReward);
			}

			var jsonCompReward = __jsonData.Pickout("compReward");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.compReward", ref jsonCompReward, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)) {
				ret.compReward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonCompReward);
			}

			var jsonDayReward = __jsonData.Pickout("dayReward");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.dayReward", ref jsonDayReward, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null)) {
				ret.dayReward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonDayReward);
			}

			var jsonDropItems = __jsonData.Pickout("dropItems");
			// dropItems is required even though the other reward lists are optional; an empty list
			// still satisfies it.
			if (SysJsonUtil.Verify("SimJsonQuestResultData.dropItems", ref jsonDropItems, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// The array length comes straight from the JSON list count, so an empty list gives
				// a zero-length array that replaces the preset one. A list of 3 gives indices 0 to
				// 2, each filled by the loop.
				ret.dropItems = new SimJsonRewardData[jsonDropItems.Count];
				for (int i=0; i<jsonDropItems.Count; ++i) {
					// Each element is parsed by the reward serializer, which runs its own checks
					// on that element.
					ret.dropItems[i] = SimJsonRewardDataSerializer.DeserializeJsonData(jsonDropItems[i]);
				}
			}

			var jsonGearPresentNum = __jsonData.Pickout("gearPresentNum");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.gearPresentNum", ref jsonGearPresentNum, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.gearPresentNum = (int) jsonGearPresentNum.GetLong();
			}

			var jsonScenario = __jsonData.Pickout("scenario");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.scenario", ref jsonScenario, SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.scenario = jsonScenario.GetString();
			}

			// Each stranger element is handed to SimJsonPlayerDataSerializer, so the checks
			// applied to one player entry belong to that class and run once per element.
			var jsonStranger = __jsonData.Pickout("stranger");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.stranger", ref jsonStranger, SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				ret.stranger = new SimJsonPlayerData[jsonStranger.Count];
				for (int i=0; i<jsonStranger.Count; ++i) {
					ret.stranger[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(jsonStranger[i]);
				}
			}

			var jsonFirstFaceBonus = __jsonData.Pickout("firstFaceBonus");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.firstFaceBonus", ref jsonFirstFaceBonus, SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				ret.firstFaceBonus = new SimJsonFirstFaceBonusData[jsonFirstFaceBonus.Count];
				for (int i=0; i<jsonFirstFaceBonus.Count; ++i) {
					ret.firstFaceBonus[i] = SimJsonFirstFaceBonusDataSerializer.DeserializeJsonData(jsonFirstFaceBonus[i]);
				}
			}

			// clearTime, bestTime and the new-record and continue flags are required; the bonus
			// fields after them are optional.
			var jsonClearTime = __jsonData.Pickout("clearTime");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.clearTime", ref jsonClearTime, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.clearTime = (int) jsonClearTime.GetLong();
			}

			var jsonBestTime = __jsonData.Pickout("bestTime");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.bestTime", ref jsonBestTime, SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.bestTime = (int) jsonBestTime.GetLong();
			}

			// The flag is taken as given and not worked out from clearTime and bestTime. For
			// example, a result with clearTime 90, bestTime 80 and isNewRecord true is read
			// without complaint.
			var jsonIsNewRecord = __jsonData.Pickout("isNewRecord");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.isNewRecord", ref jsonIsNewRecord, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.isNewRecord = jsonIsNewRecord.GetBool();
			}

			var jsonIsContinue = __jsonData.Pickout("isContinue");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.isContinue", ref jsonIsContinue, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.isContinue = jsonIsContinue.GetBool();
			}

			// The no-continue flag, gold and reward list are read whatever isContinue holds; none
			// of them is skipped or cleared when isContinue is true.
			var jsonIsNoContinueBonus = __jsonData.Pickout("isNoContinueBonus");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.isNoContinueBonus", ref jsonIsNoContinueBonus, SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				ret.isNoContinueBonus = jsonIsNoContinueBonus.GetBool();
			}

			var jsonNoContinueGold = __jsonData.Pickout("noContinueGold");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.noContinueGold", ref jsonNoContinueGold, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.noContinueGold = (int) jsonNoContinueGold.GetLong();
			}

			var jsonNoContinueReward = __jsonData.Pickout("noContinueReward");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.noContinueReward", ref jsonNoContinueReward, SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				ret.noContinueReward = new SimJsonRewardData[jsonNoContinueReward.Count];
				for (int i=0; i<jsonNoContinueReward.Count; ++i) {
					ret.noContinueReward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(jsonNoContinueReward[i]);
				}
			}

			// The time-bonus keys are optional and independent of each other. A false or missing
			// isTimeBonus does not stop timeBonusGold, timeColor, timeGrade or timeBonusReward
			// from being read.
			var jsonIsTimeBonus = __jsonData.Pickout("isTimeBonus");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.isTimeBonus", ref jsonIsTimeBonus, SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				ret.isTimeBonus = jsonIsTimeBonus.GetBool();
			}

			var jsonIsClearTimeBonus = __jsonData.Pickout("isClearTimeBonus");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.isClearTimeBonus", ref jsonIsClearTimeBonus, SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				ret.isClearTimeBonus = jsonIsClearTimeBonus.GetBool();
			}

			var jsonTimeColor = __jsonData.Pickout("timeColor");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.timeColor", ref jsonTimeColor, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.timeColor = (int) jsonTimeColor.GetLong();
			}

			var jsonTimeGrade = __jsonData.Pickout("timeGrade");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.timeGrade", ref jsonTimeGrade, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.timeGrade = (int) jsonTimeGrade.GetLong();
			}

			var jsonTimeBonusGold = __jsonData.Pickout("timeBonusGold");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.timeBonusGold", ref jsonTimeBonusGold, SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.timeBonusGold = (int) jsonTimeBonusGold.GetLong();
			}

			var jsonTimeBonusReward = __jsonData.Pickout("timeBonusReward");
			if (SysJsonUtil.Verify("SimJsonQuestResultData.timeBonusReward", ref jsonTimeBonusReward, SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				ret.timeBonusReward = new SimJsonRewardData[jsonTimeBonusReward.Count];
				for (int i=0; i<jsonTimeBonusReward.Count; ++i) {
					ret.timeBonusReward[i] = SimJsonRewardDataSerializer.DeserializeJsonData(jsonTimeBonusReward[i]);
				}
			}

			// Must stay after every Pickout so only unknown keys remain to be reported.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestResultData", __jsonData);
			return ret;
		}

		/// <summary>
		/// Writes every field including optional ones, so the output carries more keys than a
		/// minimal input needs.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonQuestResultData __data)
		{
			// The reader finds keys by name with Pickout, so the order of writing here does not
			// affect reading the result back.
			var ret = SysJsonData.CreateDictionary();

			ret["questId"] = __data.questId;
			ret["gold"] = __data.gold;
			ret["exp"] = __data.exp;
			ret["beforeLevel"] = __data.beforeLevel;
			ret["beforeExp"] = __data.beforeExp;
			ret["beforeExpNext"] = __data.beforeExpNext;
			ret["afterLevel"] = __data.afterLevel;
			ret["afterExp"] = __data.afterExp;
			ret["afterExpNext"] = __data.afterExpNext;
			ret["staminaMaxUp"] = __data.staminaMaxUp;
			ret["costMaxUp"] = __data.costMaxUp;
			ret["friendMaxUp"] = __data.friendMaxUp;
			// Nested rewards are written as objects even when they hold only default values,
			// because the fields are never null by default.
			ret["bossReward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.bossReward);
			ret["compReward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.compReward);
			ret["dayReward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.dayReward);
			// An empty array adds no entries, so the key may be left out; the reader accepts that
			// for the optional lists. dropItems is required, so its list is always written.
			ret["dropItems"] = SysJsonData.CreateList();
			foreach(var dropItems in __data.dropItems) {
				// Elements are converted one at a time in array order, so the JSON list keeps the
				// same order as the dropItems array.
				ret["dropItems"].Add(SimJsonRewardDataSerializer.SerializeJsonData(dropItems));
			}
			ret["gearPresentNum"] = __data.gearPresentNum;
			// scenario is written even when it is the empty-string default, so reading the output
			// back gets the string from the JSON rather than from the field initializer.
			ret["scenario"] = __data.scenario;
			foreach(var stranger in __data.stranger) {
				ret["stranger"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(stranger));
			}
			// Like stranger, this loop has no CreateList before it; with an empty firstFaceBonus
			// array the loop body never runs.
			foreach(var firstFaceBonus in __data.firstFaceBonus) {
				ret["firstFaceBonus"].Add(SimJsonFirstFaceBonusDataSerializer.SerializeJsonData(firstFaceBonus));
			}
			ret["clearTime"] = __data.clearTime;
			ret["bestTime"] = __data.bestTime;
			// isNewRecord and isContinue are written as stored, matching the reader, which
			// requires both keys.
			ret["isNewRecord"] = __data.isNewRecord;
			ret["isContinue"] = __data.isContinue;
			ret["isNoContinueBonus"] = __data.isNoContinueBonus;
			ret["noContinueGold"] = __data.noContinueGold;
			foreach(var noContinueReward in __data.noContinueReward) {
				ret["noContinueReward"].Add(SimJsonRewardDataSerializer.SerializeJsonData(noContinueReward));
			}
			ret["isTimeBonus"] = __data.isTimeBonus;
			ret["isClearTimeBonus"] = __data.isClearTimeBonus;
			ret["timeColor"] = __data.timeColor;
			ret["timeGrade"] = __data.timeGrade;
			ret["timeBonusGold"] = __data.timeBonusGold;
			foreach(var timeBonusReward in __data.timeBonusReward) {
				ret["timeBonusReward"].Add(SimJsonRewardDataSerializer.SerializeJsonData(timeBonusReward));
			}

			// The returned dictionary is not turned into text here; Serialize does that, and
			// callers that nest this result in a larger document can use the dictionary directly.
			return ret;
		}
	}
}
