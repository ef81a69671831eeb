/*
 * Describes one player entry and maps it to and from SysJsonData. The entry holds identity, level
 * and power, four gear ids, appearance, an optional nested degree record, a friend value, a
 * favorite flag, and order, score and rank values. DeserializeJsonData picks out each key in a
 * fixed order, checks its type and copies it, hands the nested record to
 * SimJsonDegreeDataSerializer, and then checks for leftover keys. SerializeJsonData writes the
 * keys back in the same order and leaves out only degreeData when it is null. Deserialize and
 * Serialize wrap these two for raw JSON text.
 */
using System;

namespace Simulation
{
	/// <summary>
	/// Unlike the neighbouring models, name and rank have no initializer, so they stay null when
	/// their keys are not read, and degreeData likewise starts as null.
	/// </summary>
	public class SimJsonCompeEntryPlayerData
	{
		public int hunterRankId;
		public int userId;
		public string name;
		public int level;
		public int totalPower;
		public int gender;
		public int weaponGearId;
		public int headGearId;
		public int bodyGearId;
		public int armGearId;
		public int face;
		public SimJsonDegreeData degreeData;
		/// <summary>
		/// Here friend is a single integer, not an array of friend entries as in the rank-info
		/// model.
		/// </summary>
		public int friend;
		public bool favorite;
		public int order;
		public int score;
		public string rank;

	} // class SimJsonCompeEntryPlayerData

	public class SimJsonCompeEntryPlayerDataSerializer
	{
		public static SimJsonCompeEntryPlayerData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			SimJsonCompeEntryPlayerData __data = SimJsonCompeEntryPlayerDataSerializer.DeserializeJsonData(__jsonData);
			return __data;
		}

		public static string Serialize(SimJsonCompeEntryPlayerData __data)
		{
			return SimJsonCompeEntryPlayerDataSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Each key is checked against the JSON type its field needs: Long for the integers, String
		/// for name and rank, Bool for favorite and Dictionary for degreeData. A key that fails
		/// keeps the field's default. face, order, score and rank pass false as Verify's last
		/// argument, and all the others pass true.
		/// </summary>
		public static SimJsonCompeEntryPlayerData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeEntryPlayerData __data = new SimJsonCompeEntryPlayerData();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("hunterRankId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.hunterRankId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.hunterRankId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("userId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.userId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				// userId is read as a long and narrowed to int, and in an unchecked context a
				// value outside the int range wraps around.
				__data.userId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("name");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.name", ref __node, DRAROTEC.SysJsonType.String, true)) {
				__data.name = __node.GetString();
			}
			__node = __jsonData.Pickout("level");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.level", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.level = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("totalPower");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.totalPower", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.totalPower = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("gender");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.gender", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.gender = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("weaponGearId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.weaponGearId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.weaponGearId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("headGearId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.headGearId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.headGearId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("bodyGearId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.bodyGearId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.bodyGearId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("armGearId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.armGearId", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.armGearId = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("face");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.face", ref __node, DRAROTEC.SysJsonType.Long, false)) {
				__data.face = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("degreeData");
			// degreeData must be a dictionary. If it is absent the field stays null, and
			// SerializeJsonData later leaves the key out.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.degreeData", ref __node, DRAROTEC.SysJsonType.Dictionary, true)) {
				__data.degreeData = SimJsonDegreeDataSerializer.DeserializeJsonData(__node);
			}
			__node = __jsonData.Pickout("friend");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.friend", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				__data.friend = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("favorite");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.favorite", ref __node, DRAROTEC.SysJsonType.Bool, true)) {
				// favorite is read with GetBool after a Bool check and written back as a bool
				// node, so it round-trips as true or false, not as 0 or 1.
				__data.favorite = __node.GetBool();
			}
			__node = __jsonData.Pickout("order");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.order", ref __node, DRAROTEC.SysJsonType.Long, false)) {
				__data.order = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("score");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.score", ref __node, DRAROTEC.SysJsonType.Long, false)) {
				__data.score = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("rank");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeEntryPlayerData.rank", ref __node, DRAROTEC.SysJsonType.String, false)) {
				__data.rank = __node.GetString();
			}
			// Called last, after all seventeen known keys have been picked out, with this model's
			// name for its report.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeEntryPlayerData", __jsonData);
			return __data;
		}

		/// <summary>
		/// Writes sixteen keys when degreeData is null and seventeen otherwise, in the same key
		/// order that DeserializeJsonData reads them.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeEntryPlayerData __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			__jsonData["hunterRankId"] = (DRAROTEC.SysJsonData)(long)__data.hunterRankId;
			__jsonData["userId"] = (DRAROTEC.SysJsonData)(long)__data.userId;
			// name and rank are converted as they are, so a record that was read without them
			// passes null here.
			__jsonData["name"] = (DRAROTEC.SysJsonData)__data.name;
			__jsonData["level"] = (DRAROTEC.SysJsonData)(long)__data.level;
			__jsonData["totalPower"] = (DRAROTEC.SysJsonData)(long)__data.totalPower;
			__jsonData["gender"] = (DRAROTEC.SysJsonData)(long)__data.gender;
			__jsonData["weaponGearId"] = (DRAROTEC.SysJsonData)(long)__data.weaponGearId;
			__jsonData["headGearId"] = (DRAROTEC.SysJsonData)(long)__data.headGearId;
			__jsonData["bodyGearId"] = (DRAROTEC.SysJsonData)(long)__data.bodyGearId;
			__jsonData["armGearId"] = (DRAROTEC.SysJsonData)(long)__data.armGearId;
			__jsonData["face"] = (DRAROTEC.SysJsonData)(long)__data.face;
			if (__data.degreeData != null) {
				__jsonData["degreeData"] = SimJsonDegreeDataSerializer.SerializeJsonData(__data.degreeData);
			}
			__jsonData["friend"] = (DRAROTEC.SysJsonData)(long)__data.friend;
			__jsonData["favorite"] = (DRAROTEC.SysJsonData)__data.favorite;
			__jsonData["order"] = (DRAROTEC.SysJsonData)(long)__data.order;
			__jsonData["score"] = (DRAROTEC.SysJsonData)(long)__data.score;
			__jsonData["rank"] = (DRAROTEC.SysJsonData)__data.rank;
			return __jsonData;
		}

	} // class SimJsonCompeEntryPlayerDataSerializer

} // namespace Simulation
