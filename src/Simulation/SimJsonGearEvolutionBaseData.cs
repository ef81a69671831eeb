/*
 * Holds one gear evolution entry, made up of gearId, gold, isAwake and three arrays, and converts
 * it to and from SysJsonData. DeserializeJsonData checks every key with true as the fourth Verify
 * argument. It builds each array from a JSON list and passes recipe elements to
 * SimJsonRecipeDataSerializer. SerializeJsonData writes the same keys back and appends array
 * elements one at a time.
 */
namespace Simulation {
	public class SimJsonGearEvolutionBaseData {
		public int gearId;
		public int gold;
		public bool isAwake;
		/// <summary>
		/// The arrays start empty rather than null, so the foreach loops in SerializeJsonData have
		/// something to iterate even when a list was never read.
		/// </summary>
		public SimJsonRecipeData[] recipe = new SimJsonRecipeData[0];
		public string[] comment = new string[0];
		public int[] iconId = new int[0];
	}

	public class SimJsonGearEvolutionBaseDataSerializer {
		public SimJsonGearEvolutionBaseDataSerializer() {
			
		}
		public static SimJsonGearEvolutionBaseData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}

		public static string Serialize(SimJsonGearEvolutionBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGearEvolutionBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearEvolutionBaseData data_ = new SimJsonGearEvolutionBaseData();
			
			DRAROTEC.SysJsonData jsonDataRecipe_ = __jsonData.Pickout("recipe");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.recipe", ref jsonDataRecipe_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// Arrays are sized from Count and filled by index, so an empty JSON list gives a
				// zero-length array and element order is kept.
				data_.recipe = new SimJsonRecipeData[jsonDataRecipe_.Count];
				for(int i_ = 0; i_ < jsonDataRecipe_.Count; ++i_) {
					data_.recipe[i_] = SimJsonRecipeDataSerializer.DeserializeJsonData(jsonDataRecipe_[i_]);
				}
			}
			DRAROTEC.SysJsonData jsonDataGearId_ = __jsonData.Pickout("gearId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.gearId", ref jsonDataGearId_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.gearId = (int)jsonDataGearId_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataGold_ = __jsonData.Pickout("gold");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.gold", ref jsonDataGold_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.gold = (int)jsonDataGold_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataComment_ = __jsonData.Pickout("comment");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.comment", ref jsonDataComment_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				data_.comment = new string[jsonDataComment_.Count];
				for(int i_ = 0; i_ < jsonDataComment_.Count; ++i_) {
					// Elements of comment are read with GetString and are not checked one by one
					// here; only the list itself goes through Verify.
					data_.comment[i_] = jsonDataComment_[i_].GetString();
				}
			}
			DRAROTEC.SysJsonData jsonDataIconId_ = __jsonData.Pickout("iconId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.iconId", ref jsonDataIconId_, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				data_.iconId = new int[jsonDataIconId_.Count];
				for(int i_ = 0; i_ < jsonDataIconId_.Count; ++i_) {
					// Each icon id is read as a long and cast to int, which drops the high 32 bits
					// in the default unchecked context.
					data_.iconId[i_] = (int)jsonDataIconId_[i_].GetLong();
				}
			}
			DRAROTEC.SysJsonData jsonDataIsAwake_ = __jsonData.Pickout("isAwake");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolutionBaseData.isAwake", ref jsonDataIsAwake_, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				data_.isAwake = jsonDataIsAwake_.GetBool();
			}
			// As in the other serializers, this call follows the last Pickout, so every known key
			// is handled before the object-level check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearEvolutionBaseData", __jsonData);
			return data_;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearEvolutionBaseData __data) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateDictionary();
			// recipe, comment and iconId are written by calling Add on the indexer result once per
			// element. When the array is empty, the loop body never runs.
			foreach(SimJsonRecipeData data_ in __data.recipe) {
				jsonData_["recipe"].Add(SimJsonRecipeDataSerializer.SerializeJsonData(data_));
			}
			jsonData_["gearId"] = (DRAROTEC.SysJsonData)__data.gearId;
			jsonData_["gold"] = (DRAROTEC.SysJsonData)__data.gold;
			foreach(string data_ in __data.comment) {
				jsonData_["comment"].Add((DRAROTEC.SysJsonData)data_);
			}
			foreach(int data_ in __data.iconId) {
				// The int is widened to long before conversion, mirroring the GetLong read in
				// DeserializeJsonData.
				jsonData_["iconId"].Add((DRAROTEC.SysJsonData)(long)data_);
			}
			jsonData_["isAwake"] = (DRAROTEC.SysJsonData)__data.isAwake;
			return jsonData_;
		}
	}
}
