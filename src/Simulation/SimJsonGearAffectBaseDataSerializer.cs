/*
 * Converts SimJsonGearAffectBaseData to and from DRAROTEC.SysJsonData, and from or to JSON text
 * through the two string wrappers. Reading picks each of the four keys out of the source object
 * and checks its type with SysJsonUtil.Verify. It copies a value only when that check passes, then
 * calls VerifyEmptyObject on the same object. Writing builds a fresh dictionary with the same four
 * keys. The nested parameter object goes through SimJsonAffectParamDataSerializer in both
 * directions.
 */
using System.Collections.Generic;

namespace Simulation {
	//----------------------------------
	// シミュレータ表示用JSON定義.
	//----------------------------------
	public class SimJsonGearAffectBaseDataSerializer {
		public static SimJsonGearAffectBaseData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGearAffectBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGearAffectBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearAffectBaseData __target = new SimJsonGearAffectBaseData();
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("id");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAffectBaseData.id", ref __current, DRAROTEC.SysJsonType.Long)) {
					// The number is read as a long and cast down to int. In the default unchecked
					// context only the low 32 bits survive, so 4294967297 becomes 1.
					__target.id = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("parameter");
				// This check and the effect check pass an extra false to Verify, while id and
				// level do not.
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAffectBaseData.parameter", ref __current, DRAROTEC.SysJsonType.Dictionary, false)) {
					__target.parameter = SimJsonAffectParamDataSerializer.DeserializeJsonData(__current);
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("effect");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAffectBaseData.effect", ref __current, DRAROTEC.SysJsonType.String, false)) {
					// If the check fails, effect keeps the string.Empty it was given at
					// construction.
					__target.effect = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("level");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAffectBaseData.level", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.level = (int)__current.GetLong();
				}
			}
			// Runs after all four Pickout calls, so it sees the object as those calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearAffectBaseData", __jsonData);
			return __target;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearAffectBaseData __data) {
			DRAROTEC.SysJsonData __root = DRAROTEC.SysJsonData.CreateDictionary();
			__root["id"] = (DRAROTEC.SysJsonData)(long)__data.id;
			__root["parameter"] = SimJsonAffectParamDataSerializer.SerializeJsonData(__data.parameter);
			__root["effect"] = (DRAROTEC.SysJsonData)(__data.effect);
			__root["level"] = (DRAROTEC.SysJsonData)(long)__data.level;
			return __root;
		}
	}
}
