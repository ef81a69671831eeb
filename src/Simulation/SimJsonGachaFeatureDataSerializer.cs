/*
 * Converts gacha feature records between JSON and SimJsonGachaFeatureData objects. Deserialize
 * parses text into a SysJsonData tree and passes it to DeserializeJsonData. That method takes each
 * known key out with Pickout, checks it through SysJsonUtil.Verify, copies it only when Verify
 * returns true, and finally calls VerifyEmptyObject. SerializeJsonData goes the other way and
 * builds a dictionary from every field, which Serialize renders with ToString. The five gear slots
 * go to SimJsonGearDataSerializer in both directions.
 */
using DRAROTEC;
namespace Simulation {
	public class SimJsonGachaFeatureDataSerializer {

		public SimJsonGachaFeatureDataSerializer() {
		}

		/// <summary>
		/// This is the two-step path from text to tree to object; a caller that already holds a
		/// parsed tree can call DeserializeJsonData directly.
		/// </summary>
		public static SimJsonGachaFeatureData Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGachaFeatureData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGachaFeatureData DeserializeJsonData(SysJsonData __jsonData) {
			// The object starts from its class defaults, so a key that is absent or fails Verify
			// leaves the matching field at that default.
			SimJsonGachaFeatureData __data = new SimJsonGachaFeatureData();
			SysJsonData __title = __jsonData.Pickout("title");
			// The last Verify argument is true for title and cell and false for the other nine
			// keys; in every case the field is written only when Verify returns true.
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.title", ref __title, SysJsonType.String, true)) {
				__data.title = __title.GetString();
			}
			SysJsonData __cell = __jsonData.Pickout("cell");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.cell", ref __cell, SysJsonType.Long, true)) {
				// Integers arrive as long, and the (int) cast keeps the low 32 bits in C#'s
				// default unchecked context, so 4294967301 would become 5.
				__data.cell = (int) __cell.GetLong();
			}
			SysJsonData __monsterId = __jsonData.Pickout("monsterId");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.monsterId", ref __monsterId, SysJsonType.Long, false)) {
				__data.monsterId = (int) __monsterId.GetLong();
			}
			SysJsonData __weapon = __jsonData.Pickout("weapon");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.weapon", ref __weapon, SysJsonType.Dictionary, false)) {
				// Each slot is accepted only as a Dictionary, and the gear serializer receives
				// that slot's sub-tree alone.
				__data.weapon = SimJsonGearDataSerializer.DeserializeJsonData(__weapon);
			}
			SysJsonData __head = __jsonData.Pickout("head");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.head", ref __head, SysJsonType.Dictionary, false)) {
				__data.head = SimJsonGearDataSerializer.DeserializeJsonData(__head);
			}
			SysJsonData __armor = __jsonData.Pickout("armor");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.armor", ref __armor, SysJsonType.Dictionary, false)) {
				__data.armor = SimJsonGearDataSerializer.DeserializeJsonData(__armor);
			}
			SysJsonData __gauntlet = __jsonData.Pickout("gauntlet");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.gauntlet", ref __gauntlet, SysJsonType.Dictionary, false)) {
				__data.gauntlet = SimJsonGearDataSerializer.DeserializeJsonData(__gauntlet);
			}
			SysJsonData __hp = __jsonData.Pickout("hp");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.hp", ref __hp, SysJsonType.Long, false)) {
				__data.hp = (int) __hp.GetLong();
			}
			SysJsonData __power = __jsonData.Pickout("power");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.power", ref __power, SysJsonType.Long, false)) {
				__data.power = (int) __power.GetLong();
			}
			SysJsonData __totalPower = __jsonData.Pickout("totalPower");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.totalPower", ref __totalPower, SysJsonType.Long, false)) {
				__data.totalPower = (int) __totalPower.GetLong();
			}
			SysJsonData __gear = __jsonData.Pickout("gear");
			if (SysJsonUtil.Verify("SimJsonGachaFeatureData.gear", ref __gear, SysJsonType.Dictionary, false)) {
			__data.gear = SimJsonGearDataSerializer.DeserializeJsonData(__gear);
			}
			// Called after all eleven Pickout calls, on the same object they were taken from.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaFeatureData", __jsonData);
			return __data;
		}
		public static SysJsonData SerializeJsonData(SimJsonGachaFeatureData __data) {
			// Writes all eleven keys with no checks, in the order they are read; each int widens
			// to long without loss.
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["title"] = __data.title;
			__jsonData["cell"] = (long) __data.cell;
			__jsonData["monsterId"] = (long) __data.monsterId;
			__jsonData["weapon"] = SimJsonGearDataSerializer.SerializeJsonData(__data.weapon);
			__jsonData["head"] = SimJsonGearDataSerializer.SerializeJsonData(__data.head);
			__jsonData["armor"] = SimJsonGearDataSerializer.SerializeJsonData(__data.armor);
			__jsonData["gauntlet"] = SimJsonGearDataSerializer.SerializeJsonData(__data.gauntlet);
			__jsonData["hp"] = (long) __data.hp;
			__jsonData["power"] = (long) __data.power;
			__jsonData["totalPower"] = (long) __data.totalPower;
			__jsonData["gear"] = SimJsonGearDataSerializer.SerializeJsonData(__data.gear);
			return __jsonData;
		}
	}
}
