/*
 * Converts the master game data reply between JSON text, a SysJsonData tree and a typed record
 * whose fields start as empty arrays and a fresh level object. Reading parses the text into a
 * tree, then takes each known key out with Pickout, checks its JSON type with SysJsonUtil.Verify
 * and fills the matching field, building list fields element by element through each element
 * type's own serializer. Once every known key is gone, the leftover tree is checked for unexpected
 * keys. Writing goes the other way: it builds a dictionary tree from the record's fields, and
 * Serialize renders that tree as text.
 */
using System;
using DRAROTEC;

namespace Simulation {
	/// <summary>
	/// The typed master game data reply; the arrays start empty and the level data starts as a new
	/// object, so fields missing from the JSON are never null after deserializing.
	/// </summary>
	public class SimJsonGameBaseData {
		/// <summary>
		/// Required in the reply; a missing or mistyped value leaves it at 0, so a failed read
		/// looks like res 0 in the record.
		/// </summary>
		public int res = 0;
		/// <summary>
		/// Starts empty rather than null, so code reading the message after a reply without "msg"
		/// gets an empty string.
		/// </summary>
		public string msg = string.Empty;
		public int stat = 0;
		public string hash = string.Empty;
		/// <summary>
		/// Each list field is replaced by a new array when its key is present, never appended to,
		/// so repeated deserializing into new records does not mix data.
		/// </summary>
		public SimJsonMonsterBaseData[] monster = new SimJsonMonsterBaseData[0];
		public SimJsonGearBaseData[] gearBase = new SimJsonGearBaseData[0];
		public SimJsonGearBurstBaseData[] gearBurstBase = new SimJsonGearBurstBaseData[0];
		public SimJsonAbilityBaseData[] abilityBase = new SimJsonAbilityBaseData[0];
		public SimJsonGearCompleteBaseData[] gearCompleteBase = new SimJsonGearCompleteBaseData[0];
		public SimJsonGuildBuildingBaseData[] guildBuildingBase = new SimJsonGuildBuildingBaseData[0];
		public SimJsonOrbBaseData[] orbBase = new SimJsonOrbBaseData[0];
		public SimJsonSoulBaseData[] soulBase = new SimJsonSoulBaseData[0];
		public SimJsonWorldBaseData[] worldBase = new SimJsonWorldBaseData[0];
		/// <summary>
		/// Unlike the list fields, this holds one nested object, so its default is an instance
		/// rather than a zero-length array.
		/// </summary>
		public SimJsonLevelBaseData levelBaseData = new SimJsonLevelBaseData();
		/// <summary>
		/// The gacha entries here use SimJsonQuestBaseData, not the SimJsonGachaQuestData element
		/// type of the separate gacha quest list reply.
		/// </summary>
		public SimJsonQuestBaseData[] gachaQuestData = new SimJsonQuestBaseData[0];
		public SimJsonQuestBaseData[] eventQuestData = new SimJsonQuestBaseData[0];
		public SimJsonQuestBaseData[] compeQuestData = new SimJsonQuestBaseData[0];
		public SimJsonQuestBaseData[] rankingQuestData = new SimJsonQuestBaseData[0];
		public SimJsonHunterRankBaseData[] hunterRank = new SimJsonHunterRankBaseData[0];
		public SimJsonTickerBaseData[] tickerData = new SimJsonTickerBaseData[0];
		public SimJsonMonsterAffectData[] monsterAffectBase = new SimJsonMonsterAffectData[0];
		public SimJsonTipsBaseData[] tipsBaseData = new SimJsonTipsBaseData[0];
		public SimJsonWebBaseData[] webBaseData = new SimJsonWebBaseData[0];
		public SimJsonOptionSettingBaseData[] optionSettingBase = new SimJsonOptionSettingBaseData[0];
		public SimJsonGearAffectBaseData[] gearAffectBaseData = new SimJsonGearAffectBaseData[0];
		public SimJsonSocialAchievementBaseData[] socialAchievementBaseData = new SimJsonSocialAchievementBaseData[0];
	}
}

namespace Simulation {
	/// <summary>
	/// Pairs with SimJsonGameBaseData; every member is static, so the instance constructor is never
	/// needed to use it.
	/// </summary>
	public class SimJsonGameBaseDataSerializer {
		public SimJsonGameBaseDataSerializer() {
		}

		/// <summary>
		/// Parses the whole text once and hands the tree to DeserializeJsonData, which does all
		/// field checks.
		/// </summary>
		public static SimJsonGameBaseData Deserialize(string __jsonText) {
			// How malformed text is handled is up to SysJsonData.CreateFromJsonText; nothing here
			// catches errors.
			SysJsonData json_ = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json_);
		}

		/// <summary>
		/// Goes through SerializeJsonData, so the text has the same keys that DeserializeJsonData
		/// expects.
		/// </summary>
		public static string Serialize(SimJsonGameBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Only "res" is required here; every other field is optional and keeps its default when
		/// absent or of the wrong type.
		/// </summary>
		public static SimJsonGameBaseData DeserializeJsonData(SysJsonData __jsonData) {
			// Starting from a new record means any key missing from the reply keeps its default;
			// for example, {"res":0} yields empty arrays, an empty msg and a new levelBaseData.
			SimJsonGameBaseData data_ = new SimJsonGameBaseData();
			{
				// Pickout hands back the value for "res" and takes the key out of the tree, so the
				// final empty-object check does not see it again.
				SysJsonData json_ = __jsonData.Pickout("res");
				// The value is read as a long and cast to int, so a value beyond the int range
				// wraps silently.
				if (SysJsonUtil.Verify("SimJsonGameBaseData.res", ref json_, SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					// For example, 4294967297 (2^32 + 1) becomes 1 after the cast.
					data_.res = (int)json_.GetLong();
				}
			}
			{
				// Optional: if the reply sends msg as a number, the String check fails and msg
				// stays empty.
				SysJsonData json_ = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.msg", ref json_, SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					data_.msg = json_.GetString();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("stat");
				// Optional, and read the same way as res, with the same long-to-int cast.
				if (SysJsonUtil.Verify("SimJsonGameBaseData.stat", ref json_, SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					data_.stat = (int)json_.GetLong();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("hash");
				// "hash" is optional here but required in the gacha quest list reply.
				if (SysJsonUtil.Verify("SimJsonGameBaseData.hash", ref json_, SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					// A missing hash leaves the empty-string default, which SerializeJsonData then
					// writes back as "".
					data_.hash = json_.GetString();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("monster");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.monster", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					// The array is replaced by one sized to the JSON list, so an empty list gives
					// a zero-length array.
					data_.monster = new SimJsonMonsterBaseData[json_.Count];
					// Elements are read by index, so the array keeps the JSON list order; each
					// element's own serializer does its own checks on that element.
					for (int i = 0; i < json_.Count; ++i) {
						data_.monster[i] = SimJsonMonsterBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				// Same pattern as monster: verify as a list, size the array to the list, then read
				// each element in turn.
				SysJsonData json_ = __jsonData.Pickout("gearBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.gearBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.gearBase = new SimJsonGearBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.gearBase[i] = SimJsonGearBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("gearBurstBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.gearBurstBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.gearBurstBase = new SimJsonGearBurstBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.gearBurstBase[i] = SimJsonGearBurstBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("abilityBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.abilityBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.abilityBase = new SimJsonAbilityBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.abilityBase[i] = SimJsonAbilityBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("gearCompleteBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.gearCompleteBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.gearCompleteBase = new SimJsonGearCompleteBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.gearCompleteBase[i] = SimJsonGearCompleteBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				// Optional like every list here; a reply without this key keeps the zero-length
				// default array.
				SysJsonData json_ = __jsonData.Pickout("guildBuildingBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.guildBuildingBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.guildBuildingBase = new SimJsonGuildBuildingBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.guildBuildingBase[i] = SimJsonGuildBuildingBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("orbBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.orbBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.orbBase = new SimJsonOrbBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.orbBase[i] = SimJsonOrbBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("soulBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.soulBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.soulBase = new SimJsonSoulBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.soulBase[i] = SimJsonSoulBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("worldBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.worldBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.worldBase = new SimJsonWorldBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.worldBase[i] = SimJsonWorldBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("levelBaseData");
				// "levelBaseData" is a single object, not a list, so it is verified as a
				// Dictionary and read in one call.
				if (SysJsonUtil.Verify("SimJsonGameBaseData.levelBaseData", ref json_, SysJsonType.Dictionary, false, Double.MinValue, Double.MaxValue, null)) {
					// Replaces the default instance only when the key is a dictionary; otherwise
					// the fresh empty object from the record stays.
					data_.levelBaseData = SimJsonLevelBaseDataSerializer.DeserializeJsonData(json_);
				}
			}
			{
				// The four quest lists share one element type and one serializer, and differ only
				// by their key.
				SysJsonData json_ = __jsonData.Pickout("gachaQuestData");
				// A gacha list sent as an object rather than an array fails the List check, and
				// the field stays a zero-length array.
				if (SysJsonUtil.Verify("SimJsonGameBaseData.gachaQuestData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.gachaQuestData = new SimJsonQuestBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.gachaQuestData[i] = SimJsonQuestBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("eventQuestData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.eventQuestData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.eventQuestData = new SimJsonQuestBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.eventQuestData[i] = SimJsonQuestBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("compeQuestData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.compeQuestData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.compeQuestData = new SimJsonQuestBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.compeQuestData[i] = SimJsonQuestBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("rankingQuestData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.rankingQuestData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.rankingQuestData = new SimJsonQuestBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.rankingQuestData[i] = SimJsonQuestBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				// Read with the same list pattern; only the element type and serializer differ
				// from the quest lists above.
				SysJsonData json_ = __jsonData.Pickout("hunterRank");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.hunterRank", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.hunterRank = new SimJsonHunterRankBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.hunterRank[i] = SimJsonHunterRankBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("tickerData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.tickerData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.tickerData = new SimJsonTickerBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.tickerData[i] = SimJsonTickerBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("monsterAffectBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.monsterAffectBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.monsterAffectBase = new SimJsonMonsterAffectData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.monsterAffectBase[i] = SimJsonMonsterAffectDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("tipsBaseData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.tipsBaseData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.tipsBaseData = new SimJsonTipsBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.tipsBaseData[i] = SimJsonTipsBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				// Same list pattern as the others; the element serializer decides what each entry
				// must contain.
				SysJsonData json_ = __jsonData.Pickout("webBaseData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.webBaseData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.webBaseData = new SimJsonWebBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.webBaseData[i] = SimJsonWebBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("optionSettingBase");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.optionSettingBase", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.optionSettingBase = new SimJsonOptionSettingBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.optionSettingBase[i] = SimJsonOptionSettingBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("gearAffectBaseData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.gearAffectBaseData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.gearAffectBaseData = new SimJsonGearAffectBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.gearAffectBaseData[i] = SimJsonGearAffectBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			{
				// The last known key; after it, only keys this method never reads can remain in
				// the tree.
				SysJsonData json_ = __jsonData.Pickout("socialAchievementBaseData");
				if (SysJsonUtil.Verify("SimJsonGameBaseData.socialAchievementBaseData", ref json_, SysJsonType.List, false, Double.MinValue, Double.MaxValue, null)) {
					data_.socialAchievementBaseData = new SimJsonSocialAchievementBaseData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.socialAchievementBaseData[i] = SimJsonSocialAchievementBaseDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			// Runs last, after every known key has been picked out, so only unknown keys remain to
			// be reported.
			SysJsonUtil.VerifyEmptyObject("SimJsonGameBaseData", __jsonData);
			// The record is returned even when optional fields failed their checks, holding
			// defaults in their place.
			return data_;
		}

		/// <summary>
		/// Builds the tree in the same key order that DeserializeJsonData reads.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonGameBaseData __data) {
			// Keys are added to a fresh dictionary, so the record passed in is only read, never
			// changed.
			SysJsonData data_ = SysJsonData.CreateDictionary();
			// The scalar fields are always written, even when they hold their defaults of 0 or an
			// empty string.
			data_["res"] = new SysJsonData(__data.res);
			data_["msg"] = new SysJsonData(__data.msg);
			data_["stat"] = new SysJsonData(__data.stat);
			data_["hash"] = new SysJsonData(__data.hash);
			// Each loop throws if its array was set to null, so every array must be non-null
			// before serializing.
			foreach(SimJsonMonsterBaseData value in __data.monster) {
				data_["monster"].Add(SimJsonMonsterBaseDataSerializer.Serialize(value));
			}
			// Values are added in array order, so list order matches what DeserializeJsonData
			// would rebuild.
			foreach(SimJsonGearBaseData value in __data.gearBase) {
				data_["gearBase"].Add(SimJsonGearBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonGearBurstBaseData value in __data.gearBurstBase) {
				data_["gearBurstBase"].Add(SimJsonGearBurstBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonAbilityBaseData value in __data.abilityBase) {
				data_["abilityBase"].Add(SimJsonAbilityBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonGearCompleteBaseData value in __data.gearCompleteBase) {
				data_["gearCompleteBase"].Add(SimJsonGearCompleteBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonGuildBuildingBaseData value in __data.guildBuildingBase) {
				data_["guildBuildingBase"].Add(SimJsonGuildBuildingBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonOrbBaseData value in __data.orbBase) {
				data_["orbBase"].Add(SimJsonOrbBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonSoulBaseData value in __data.soulBase) {
				data_["soulBase"].Add(SimJsonSoulBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonWorldBaseData value in __data.worldBase) {
				data_["worldBase"].Add(SimJsonWorldBaseDataSerializer.Serialize(value));
			}
			// Written as a single nested object, matching the Dictionary check on read.
			data_["levelBaseData"] = SimJsonLevelBaseDataSerializer.Serialize(__data.levelBaseData);
			// The four quest arrays share SimJsonQuestBaseDataSerializer, matching how they are
			// read, and differ only by key.
			foreach(SimJsonQuestBaseData value in __data.gachaQuestData) {
				data_["gachaQuestData"].Add(SimJsonQuestBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonQuestBaseData value in __data.eventQuestData) {
				data_["eventQuestData"].Add(SimJsonQuestBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonQuestBaseData value in __data.compeQuestData) {
				data_["compeQuestData"].Add(SimJsonQuestBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonQuestBaseData value in __data.rankingQuestData) {
				data_["rankingQuestData"].Add(SimJsonQuestBaseDataSerializer.Serialize(value));
			}
			// Written after the quest lists, in the same order the fields are read.
			foreach(SimJsonHunterRankBaseData value in __data.hunterRank) {
				data_["hunterRank"].Add(SimJsonHunterRankBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonTickerBaseData value in __data.tickerData) {
				data_["tickerData"].Add(SimJsonTickerBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonMonsterAffectData value in __data.monsterAffectBase) {
				data_["monsterAffectBase"].Add(SimJsonMonsterAffectDataSerializer.Serialize(value));
			}
			foreach(SimJsonTipsBaseData value in __data.tipsBaseData) {
				data_["tipsBaseData"].Add(SimJsonTipsBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonWebBaseData value in __data.webBaseData) {
				data_["webBaseData"].Add(SimJsonWebBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonOptionSettingBaseData value in __data.optionSettingBase) {
				data_["optionSettingBase"].Add(SimJsonOptionSettingBaseDataSerializer.Serialize(value));
			}
			foreach(SimJsonGearAffectBaseData value in __data.gearAffectBaseData) {
				data_["gearAffectBaseData"].Add(SimJsonGearAffectBaseDataSerializer.Serialize(value));
			}
			// The last list field; it matches the last key read before the empty-object check.
			foreach(SimJsonSocialAchievementBaseData value in __data.socialAchievementBaseData) {
				data_["socialAchievementBaseData"].Add(SimJsonSocialAchievementBaseDataSerializer.Serialize(value));
			}
			// The caller gets the tree itself; Serialize turns it into text with ToString.
			return data_;
		}
	}
}
