/*
 * Holds the data for one gear awakening: the recipe entries, one ability id plus a list of ability
 * ids, the ability's name and detail text, a gold amount and an isUltra flag. Reading picks out
 * each key, checks it with SysJsonUtil.Verify and overwrites the default only on success, then
 * calls VerifyEmptyObject. The recipe list is rebuilt element by element through
 * SimJsonRecipeDataSerializer. Writing mirrors the order of the reading code. Lists are appended
 * one element at a time and scalars are assigned directly.
 */
using System.Collections.Generic;

namespace Simulation {
	//----------------------------------
	// シミュレータ表示用JSON定義.
	//----------------------------------
	public class SimJsonGearAwakeBaseData {
		/// <summary>
		/// Fields start as empty arrays and empty strings, so a field whose key is missing or fails
		/// Verify keeps a non-null empty value.
		/// </summary>
		public SimJsonRecipeData[] recipe = new SimJsonRecipeData[0];
		public int abilityId;
		public int[] abilityIds = new int[0];
		public string abilityName = string.Empty;
		public string abilityDetail = string.Empty;
		public int gold;
		public bool isUltra;
	}
	public class SimJsonGearAwakeBaseDataSerializer {
		public static SimJsonGearAwakeBaseData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGearAwakeBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGearAwakeBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearAwakeBaseData __target = new SimJsonGearAwakeBaseData();
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("recipe");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.recipe", ref __current, DRAROTEC.SysJsonType.List)) {
					// The array is sized to the list's Count, and each element is deserialized in
					// order. An empty list gives a zero-length array that replaces the default.
					__target.recipe = new SimJsonRecipeData[__current.Count];
					for(int i=0;i<__current.Count;++i) {__target.recipe[i]=SimJsonRecipeDataSerializer.DeserializeJsonData(__current[i]);}
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("abilityId");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.abilityId", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.abilityId = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("abilityIds");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.abilityIds", ref __current, DRAROTEC.SysJsonType.List)) {
					__target.abilityIds = new int[__current.Count];
					// Each element goes straight through GetLong and an int cast, and only the
					// list as a whole passes through Verify.
					for(int i=0;i<__current.Count;++i) {__target.abilityIds[i]=(int)__current[i].GetLong();}
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("abilityName");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.abilityName", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.abilityName = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("abilityDetail");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.abilityDetail", ref __current, DRAROTEC.SysJsonType.String)) {
					__target.abilityDetail = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("gold");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.gold", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.gold = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("isUltra");
				// Only isUltra passes the extra false to Verify here; when its check fails it
				// stays false.
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwakeBaseData.isUltra", ref __current, DRAROTEC.SysJsonType.Bool, false)) {
					__target.isUltra = __current.GetBool();
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearAwakeBaseData", __jsonData);
			return __target;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearAwakeBaseData __data) {
			DRAROTEC.SysJsonData __root = DRAROTEC.SysJsonData.CreateDictionary();
			{foreach(var __element in __data.recipe){__root["recipe"].Add(SimJsonRecipeDataSerializer.SerializeJsonData(__element));}}
			__root["abilityId"] = (DRAROTEC.SysJsonData)(long)__data.abilityId;
			{foreach(var __element in __data.abilityIds){__root["abilityIds"].Add((DRAROTEC.SysJsonData)(long)__element);}}
			__root["abilityName"] = (DRAROTEC.SysJsonData)(__data.abilityName);
			__root["abilityDetail"] = (DRAROTEC.SysJsonData)(__data.abilityDetail);
			__root["gold"] = (DRAROTEC.SysJsonData)(long)__data.gold;
			__root["isUltra"] = (DRAROTEC.SysJsonData)(__data.isUltra);
			return __root;
		}
	}
}
