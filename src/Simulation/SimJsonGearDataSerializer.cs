/*
 * Converts gear records between JSON text, DRAROTEC.SysJsonData trees and SimJsonGearData objects.
 * Text is parsed with CreateFromJsonText and then passed to DeserializeJsonData, which fills a
 * fresh object key by key and hands each element of the orb list to SimJsonOrbDataSerializer. The
 * reverse path builds a dictionary with SerializeJsonData and renders it with ToString. The gear
 * evolution reply serializer reuses DeserializeJsonData and SerializeJsonData for its nested gear
 * object. Nothing is stored between calls.
 */
namespace Simulation {
	/// <summary>
	/// Static helpers that map SimJsonGearData to and from DRAROTEC.SysJsonData; the instance
	/// constructor holds no state.
	/// </summary>
	public class SimJsonGearDataSerializer {
		public SimJsonGearDataSerializer() {
			
		}
		/// <summary>
		/// Parses the whole text once and passes the root node to DeserializeJsonData, so text
		/// input and tree input go through the same key checks.
		/// </summary>
		public static SimJsonGearData Deserialize(string __jsonText) {
			// CreateFromJsonText builds the whole tree before any field is checked.
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}

		/// <summary>
		/// Builds the tree with SerializeJsonData and then renders it. The two true flags go
		/// straight to SysJsonData.ToString and are the same in every serializer shown.
		/// </summary>
		public static string Serialize(SimJsonGearData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Starts from a new SimJsonGearData, so any key whose check fails leaves that field at
		/// whatever value the SimJsonGearData constructor gives it. Every key follows the same
		/// pattern: Pickout takes the node, Verify checks it against the expected SysJsonType, and
		/// the value is read from the variable that Verify may have replaced through ref. The
		/// fourth Verify argument is true only for id, uniqueId, orb, level and gearPower, and
		/// false for all other keys. The bounds passed are the full double range in every call.
		/// </summary>
		public static SimJsonGearData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			// A new object is created on each call, so no two results share an instance.
			SimJsonGearData data_ = new SimJsonGearData();
			
			DRAROTEC.SysJsonData jsonDataId_ = __jsonData.Pickout("id");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.id", ref jsonDataId_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// GetLong returns a long. In the default unchecked context the cast to int keeps
				// only the low 32 bits, so 4294967297 would become 1. The same cast applies to
				// every int field below.
				data_.id = (int)jsonDataId_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataUniqueId_ = __jsonData.Pickout("uniqueId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.uniqueId", ref jsonDataUniqueId_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// uniqueId is the only integer field kept as a full long, with no narrowing cast.
				data_.uniqueId = jsonDataUniqueId_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataOrb_ = __jsonData.Pickout("orb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.orb", ref jsonDataOrb_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// The array is sized from the list's Count and filled index by index. Element
				// order is therefore kept, and an empty list yields a zero-length array.
				data_.orb = new SimJsonOrbData[jsonDataOrb_.Count];
				for(int i_ = 0; i_ < jsonDataOrb_.Count; ++i_) {
					// Each element node is passed as it is; any checks on its contents happen
					// inside SimJsonOrbDataSerializer, not here.
					data_.orb[i_] = SimJsonOrbDataSerializer.DeserializeJsonData(jsonDataOrb_[i_]);
				}
			}
			DRAROTEC.SysJsonData jsonDataLevel_ = __jsonData.Pickout("level");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.level", ref jsonDataLevel_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.level = (int)jsonDataLevel_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataExp_ = __jsonData.Pickout("exp");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.exp", ref jsonDataExp_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				// The plain stats, their Plus values and their PlusOrb values are separate keys.
				// Nothing here sums them; each one is copied into its own int.
				data_.exp = (int)jsonDataExp_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataPower_ = __jsonData.Pickout("power");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.power", ref jsonDataPower_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.power = (int)jsonDataPower_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataCritical_ = __jsonData.Pickout("critical");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.critical", ref jsonDataCritical_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.critical = (int)jsonDataCritical_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataHp_ = __jsonData.Pickout("hp");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.hp", ref jsonDataHp_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.hp = (int)jsonDataHp_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataPowerPlus_ = __jsonData.Pickout("powerPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.powerPlus", ref jsonDataPowerPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.powerPlus = (int)jsonDataPowerPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataCriticalPlus_ = __jsonData.Pickout("criticalPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.criticalPlus", ref jsonDataCriticalPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.criticalPlus = (int)jsonDataCriticalPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataHpPlus_ = __jsonData.Pickout("hpPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.hpPlus", ref jsonDataHpPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.hpPlus = (int)jsonDataHpPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataPowerPlusOrb_ = __jsonData.Pickout("powerPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.powerPlusOrb", ref jsonDataPowerPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.powerPlusOrb = (int)jsonDataPowerPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataCriticalPlusOrb_ = __jsonData.Pickout("criticalPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.criticalPlusOrb", ref jsonDataCriticalPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.criticalPlusOrb = (int)jsonDataCriticalPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataHpPlusOrb_ = __jsonData.Pickout("hpPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.hpPlusOrb", ref jsonDataHpPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.hpPlusOrb = (int)jsonDataHpPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataFire_ = __jsonData.Pickout("fire");
			// The five elemental stats and their Plus and PlusOrb variants follow the same pattern
			// of a Long check and an int cast, with one key per field.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.fire", ref jsonDataFire_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.fire = (int)jsonDataFire_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWater_ = __jsonData.Pickout("water");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.water", ref jsonDataWater_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.water = (int)jsonDataWater_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWood_ = __jsonData.Pickout("wood");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.wood", ref jsonDataWood_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.wood = (int)jsonDataWood_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataLight_ = __jsonData.Pickout("light");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.light", ref jsonDataLight_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.light = (int)jsonDataLight_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataDark_ = __jsonData.Pickout("dark");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.dark", ref jsonDataDark_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.dark = (int)jsonDataDark_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataFirePlus_ = __jsonData.Pickout("firePlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.firePlus", ref jsonDataFirePlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.firePlus = (int)jsonDataFirePlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWaterPlus_ = __jsonData.Pickout("waterPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.waterPlus", ref jsonDataWaterPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.waterPlus = (int)jsonDataWaterPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWoodPlus_ = __jsonData.Pickout("woodPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.woodPlus", ref jsonDataWoodPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.woodPlus = (int)jsonDataWoodPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataLightPlus_ = __jsonData.Pickout("lightPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.lightPlus", ref jsonDataLightPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.lightPlus = (int)jsonDataLightPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataDarkPlus_ = __jsonData.Pickout("darkPlus");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.darkPlus", ref jsonDataDarkPlus_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.darkPlus = (int)jsonDataDarkPlus_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataFirePlusOrb_ = __jsonData.Pickout("firePlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.firePlusOrb", ref jsonDataFirePlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.firePlusOrb = (int)jsonDataFirePlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWaterPlusOrb_ = __jsonData.Pickout("waterPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.waterPlusOrb", ref jsonDataWaterPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.waterPlusOrb = (int)jsonDataWaterPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataWoodPlusOrb_ = __jsonData.Pickout("woodPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.woodPlusOrb", ref jsonDataWoodPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.woodPlusOrb = (int)jsonDataWoodPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataLightPlusOrb_ = __jsonData.Pickout("lightPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.lightPlusOrb", ref jsonDataLightPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.lightPlusOrb = (int)jsonDataLightPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataDarkPlusOrb_ = __jsonData.Pickout("darkPlusOrb");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.darkPlusOrb", ref jsonDataDarkPlusOrb_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.darkPlusOrb = (int)jsonDataDarkPlusOrb_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataExceedLimit_ = __jsonData.Pickout("exceedLimit");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.exceedLimit", ref jsonDataExceedLimit_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.exceedLimit = (int)jsonDataExceedLimit_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataAwake_ = __jsonData.Pickout("awake");
			// awake, favorite and isNew are checked as SysJsonType.Bool and read with GetBool;
			// every other scalar in this method is checked as a Long.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.awake", ref jsonDataAwake_, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				data_.awake = jsonDataAwake_.GetBool();
			}
			DRAROTEC.SysJsonData jsonDataAwakeCount_ = __jsonData.Pickout("awakeCount");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.awakeCount", ref jsonDataAwakeCount_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.awakeCount = (int)jsonDataAwakeCount_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataFavorite_ = __jsonData.Pickout("favorite");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.favorite", ref jsonDataFavorite_, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				data_.favorite = jsonDataFavorite_.GetBool();
			}
			DRAROTEC.SysJsonData jsonDataIsNew_ = __jsonData.Pickout("isNew");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.isNew", ref jsonDataIsNew_, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				data_.isNew = jsonDataIsNew_.GetBool();
			}
			DRAROTEC.SysJsonData jsonDataGearPower_ = __jsonData.Pickout("gearPower");
			// Each Pickout looks up its key by name, so gearPower being read last has no effect on
			// which value it gets.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearData.gearPower", ref jsonDataGearPower_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.gearPower = (int)jsonDataGearPower_.GetLong();
			}
			// This call stays after the last Pickout. Any key added to SimJsonGearData needs its
			// Pickout and Verify placed above this line so that it is handled before the
			// object-level check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearData", __jsonData);
			return data_;
		}

		/// <summary>
		/// Writes every field under the same key names DeserializeJsonData reads, in the same
		/// order. Each scalar becomes a node through an explicit cast to SysJsonData, and the orb
		/// array is rebuilt as a list through SimJsonOrbDataSerializer.SerializeJsonData.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearData __data) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateDictionary();
			jsonData_["id"] = (DRAROTEC.SysJsonData)__data.id;
			jsonData_["uniqueId"] = (DRAROTEC.SysJsonData)__data.uniqueId;
			// orb starts as an empty list and is filled by Add on the indexer result, one element
			// at a time; with an empty array an empty orb list is written, and a null array throws here.
			jsonData_["orb"] = DRAROTEC.SysJsonData.CreateList();
			// foreach visits orb in index order, so element 0 is written first and is read back
			// into index 0 by DeserializeJsonData.
			foreach(SimJsonOrbData data_ in __data.orb) {
				jsonData_["orb"].Add(SimJsonOrbDataSerializer.SerializeJsonData(data_));
			}
			jsonData_["level"] = (DRAROTEC.SysJsonData)__data.level;
			jsonData_["exp"] = (DRAROTEC.SysJsonData)__data.exp;
			jsonData_["power"] = (DRAROTEC.SysJsonData)__data.power;
			jsonData_["critical"] = (DRAROTEC.SysJsonData)__data.critical;
			jsonData_["hp"] = (DRAROTEC.SysJsonData)__data.hp;
			jsonData_["powerPlus"] = (DRAROTEC.SysJsonData)__data.powerPlus;
			jsonData_["criticalPlus"] = (DRAROTEC.SysJsonData)__data.criticalPlus;
			jsonData_["hpPlus"] = (DRAROTEC.SysJsonData)__data.hpPlus;
			jsonData_["powerPlusOrb"] = (DRAROTEC.SysJsonData)__data.powerPlusOrb;
			jsonData_["criticalPlusOrb"] = (DRAROTEC.SysJsonData)__data.criticalPlusOrb;
			jsonData_["hpPlusOrb"] = (DRAROTEC.SysJsonData)__data.hpPlusOrb;
			jsonData_["fire"] = (DRAROTEC.SysJsonData)__data.fire;
			jsonData_["water"] = (DRAROTEC.SysJsonData)__data.water;
			jsonData_["wood"] = (DRAROTEC.SysJsonData)__data.wood;
			jsonData_["light"] = (DRAROTEC.SysJsonData)__data.light;
			jsonData_["dark"] = (DRAROTEC.SysJsonData)__data.dark;
			jsonData_["firePlus"] = (DRAROTEC.SysJsonData)__data.firePlus;
			jsonData_["waterPlus"] = (DRAROTEC.SysJsonData)__data.waterPlus;
			jsonData_["woodPlus"] = (DRAROTEC.SysJsonData)__data.woodPlus;
			jsonData_["lightPlus"] = (DRAROTEC.SysJsonData)__data.lightPlus;
			jsonData_["darkPlus"] = (DRAROTEC.SysJsonData)__data.darkPlus;
			jsonData_["firePlusOrb"] = (DRAROTEC.SysJsonData)__data.firePlusOrb;
			jsonData_["waterPlusOrb"] = (DRAROTEC.SysJsonData)__data.waterPlusOrb;
			jsonData_["woodPlusOrb"] = (DRAROTEC.SysJsonData)__data.woodPlusOrb;
			jsonData_["lightPlusOrb"] = (DRAROTEC.SysJsonData)__data.lightPlusOrb;
			jsonData_["darkPlusOrb"] = (DRAROTEC.SysJsonData)__data.darkPlusOrb;
			jsonData_["exceedLimit"] = (DRAROTEC.SysJsonData)__data.exceedLimit;
			// The three bool fields are cast directly to SysJsonData, which matches the Bool type
			// DeserializeJsonData expects for them.
			jsonData_["awake"] = (DRAROTEC.SysJsonData)__data.awake;
			jsonData_["awakeCount"] = (DRAROTEC.SysJsonData)__data.awakeCount;
			jsonData_["favorite"] = (DRAROTEC.SysJsonData)__data.favorite;
			jsonData_["isNew"] = (DRAROTEC.SysJsonData)__data.isNew;
			// gearPower is written last, matching its position in DeserializeJsonData.
			jsonData_["gearPower"] = (DRAROTEC.SysJsonData)__data.gearPower;
			return jsonData_;
		}
	}
}
