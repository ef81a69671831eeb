/*
 * Converts SimJsonQuestQualifyData to and from JSON text through the SysJsonData tree type.
 * Deserialize parses the text and passes the tree to DeserializeJsonData. That method takes out
 * each of the eleven known keys, checks its type with SysJsonUtil.Verify and copies it into a new
 * object. Serialize builds a dictionary tree in SerializeJsonData and renders it to a string. Both
 * directions handle the eight integer lists, then the two flags, then the message string, in the
 * same order.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestQualifyDataSerializer
	{
		public SimJsonQuestQualifyDataSerializer()
		{
		}

		/// <summary>
		/// Delegates all field mapping to DeserializeJsonData, so text input and tree input go
		/// through one set of key checks.
		/// </summary>
		public static SimJsonQuestQualifyData Deserialize(string __jsonText)
		{
			var jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		public static string Serialize(SimJsonQuestQualifyData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonQuestQualifyData DeserializeJsonData(SysJsonData __jsonData)
		{
			var ret = new SimJsonQuestQualifyData();

			var jsonWeapon = __jsonData.Pickout("weapon");
			// The array is replaced only when Verify accepts the value as a list. Otherwise the
			// field keeps the value the new object's initializer gave it. Each key below follows
			// this pattern.
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.weapon", ref jsonWeapon, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.weapon = new int[jsonWeapon.Count];
				for (int i=0; i<jsonWeapon.Count; ++i) {
					// Each element is read as a long and narrowed to int. In an unchecked context,
					// 4294967297 keeps only its low 32 bits and becomes 1.
					ret.weapon[i] = (int) jsonWeapon[i].GetLong();
				}
			}

			var jsonMulti = __jsonData.Pickout("multi");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.multi", ref jsonMulti, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.multi = new int[jsonMulti.Count];
				for (int i=0; i<jsonMulti.Count; ++i) {
					ret.multi[i] = (int) jsonMulti[i].GetLong();
				}
			}

			var jsonRarity = __jsonData.Pickout("rarity");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.rarity", ref jsonRarity, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.rarity = new int[jsonRarity.Count];
				for (int i=0; i<jsonRarity.Count; ++i) {
					ret.rarity[i] = (int) jsonRarity[i].GetLong();
				}
			}

			var jsonTotal = __jsonData.Pickout("total");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.total", ref jsonTotal, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.total = new int[jsonTotal.Count];
				for (int i=0; i<jsonTotal.Count; ++i) {
					ret.total[i] = (int) jsonTotal[i].GetLong();
				}
			}

			var jsonPlayerLevel = __jsonData.Pickout("playerLevel");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.playerLevel", ref jsonPlayerLevel, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.playerLevel = new int[jsonPlayerLevel.Count];
				for (int i=0; i<jsonPlayerLevel.Count; ++i) {
					ret.playerLevel[i] = (int) jsonPlayerLevel[i].GetLong();
				}
			}

			var jsonRui_class = __jsonData.Pickout("rui_class");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.rui_class", ref jsonRui_class, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.rui_class = new int[jsonRui_class.Count];
				for (int i=0; i<jsonRui_class.Count; ++i) {
					ret.rui_class[i] = (int) jsonRui_class[i].GetLong();
				}
			}

			var jsonKa_family = __jsonData.Pickout("ka_family");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.ka_family", ref jsonKa_family, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.ka_family = new int[jsonKa_family.Count];
				for (int i=0; i<jsonKa_family.Count; ++i) {
					ret.ka_family[i] = (int) jsonKa_family[i].GetLong();
				}
			}

			var jsonDegree = __jsonData.Pickout("degree");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.degree", ref jsonDegree, SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				ret.degree = new int[jsonDegree.Count];
				for (int i=0; i<jsonDegree.Count; ++i) {
					ret.degree[i] = (int) jsonDegree[i].GetLong();
				}
			}

			var jsonWeaponDiff = __jsonData.Pickout("weaponDiff");
			// Flags are checked against the Bool type rather than List, and copied as a single
			// value rather than element by element.
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.weaponDiff", ref jsonWeaponDiff, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.weaponDiff = jsonWeaponDiff.GetBool();
			}

			var jsonSubHunter = __jsonData.Pickout("subHunter");
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.subHunter", ref jsonSubHunter, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.subHunter = jsonSubHunter.GetBool();
			}

			var jsonMessage = __jsonData.Pickout("message");
			// The message is taken only when Verify accepts it as a string. Otherwise the default
			// from the new object stays.
			if (SysJsonUtil.Verify("SimJsonQuestQualifyData.message", ref jsonMessage, SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.message = jsonMessage.GetString();
			}

			// Called last, after all eleven Pickout calls, so it checks the object as those calls
			// leave it. The result is returned whatever Verify reported for individual keys.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestQualifyData", __jsonData);
			return ret;
		}

		public static SysJsonData SerializeJsonData(SimJsonQuestQualifyData __data)
		{
			var ret = SysJsonData.CreateDictionary();

			// Every array must be non-null, because foreach over a null array throws
			// NullReferenceException. An empty array makes no Add call for its key, and elements
			// are appended in array order.
			foreach (var weapon in __data.weapon) {
				ret["weapon"].Add(weapon);
			}
			foreach (var multi in __data.multi) {
				ret["multi"].Add(multi);
			}
			foreach (var rarity in __data.rarity) {
				ret["rarity"].Add(rarity);
			}
			foreach (var total in __data.total) {
				ret["total"].Add(total);
			}
			foreach (var playerLevel in __data.playerLevel) {
				ret["playerLevel"].Add(playerLevel);
			}
			foreach (var rui_class in __data.rui_class) {
				ret["rui_class"].Add(rui_class);
			}
			foreach (var ka_family in __data.ka_family) {
				ret["ka_family"].Add(ka_family);
			}
			foreach (var degree in __data.degree) {
				ret["degree"].Add(degree);
			}
			// Scalars are assigned in one step, unlike the lists above, which are built one Add
			// call at a time.
			ret["weaponDiff"] = __data.weaponDiff;
			ret["subHunter"] = __data.subHunter;
			ret["message"] = __data.message;

			return ret;
		}
	}
}
