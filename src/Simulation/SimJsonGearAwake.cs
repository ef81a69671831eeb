/*
 * Defines the reply to a gear awake call, which holds a result code, a message and a status,
 * together with its serializer. Reading follows one pattern per key: pick the key out, check its
 * type with SysJsonUtil.Verify, and copy it only if the check passes. Otherwise the field keeps
 * its default, 0 or string.Empty. VerifyEmptyObject then runs on the picked-over object. Writing
 * emits all three keys unconditionally.
 */
namespace Simulation {
	//----------------------------------
	// シミュレータ表示用JSON定義.
	//----------------------------------
	public class SimJsonGearAwake {
		public int res;
		public string msg = string.Empty;
		public int stat;
	}
	public class SimJsonGearAwakeSerializer {
		public static SimJsonGearAwake Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGearAwake __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonGearAwake DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearAwake __target = new SimJsonGearAwake();
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("res");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwake.res", ref __current, DRAROTEC.SysJsonType.Long)) {
					__target.res = (int)__current.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("msg");
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwake.msg", ref __current, DRAROTEC.SysJsonType.String, false)) {
					__target.msg = __current.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData __current = __jsonData.Pickout("stat");
				// Like msg, stat is checked with an extra false argument, which res does not get.
				if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearAwake.stat", ref __current, DRAROTEC.SysJsonType.Long, false)) {
					__target.stat = (int)__current.GetLong();
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearAwake", __jsonData);
			return __target;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearAwake __data) {
			DRAROTEC.SysJsonData __root = DRAROTEC.SysJsonData.CreateDictionary();
			// The ints are widened to long because the number type checked on reading is
			// SysJsonType.Long.
			__root["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
			__root["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
			__root["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
			return __root;
		}
	}
}
