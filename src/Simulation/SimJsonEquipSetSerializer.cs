/*
 * Converts SimJsonEquipSet to and from JSON through SysJsonData. Deserialize parses the text and
 * hands the tree to DeserializeJsonData, and Serialize builds a dictionary with SerializeJsonData
 * and renders it. Deserializing starts from a default object and overwrites a field only when its
 * key passes SysJsonUtil.Verify, so absent or mistyped keys keep their defaults.
 */
using DRAROTEC;


namespace Simulation {
    public class SimJsonEquipSetSerializer {
        public static SimJsonEquipSet Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEquipSet __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        public static SimJsonEquipSet DeserializeJsonData(SysJsonData __jsonData) {
            var data = new SimJsonEquipSet();
            {
                SysJsonData subdata = __jsonData.Pickout("res");
                // res is the only key here checked with true as the last Verify argument; the
                // other three pass false.
                if (SysJsonUtil.Verify("SimJsonEquipSet.res", ref subdata, SysJsonType.Long, true)) {
                    // The JSON number arrives as a long and is narrowed to int by the cast.
                    data.res = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonEquipSet.msg", ref subdata, SysJsonType.String, false)) {
                    data.msg = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonEquipSet.stat", ref subdata, SysJsonType.Long, false)) {
                    data.stat = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("nextTutorialId");
                if (SysJsonUtil.Verify("SimJsonEquipSet.nextTutorialId", ref subdata, SysJsonType.Long, false)) {
                    data.nextTutorialId = (int)subdata.GetLong();
                }
            }
            // Runs after every known key has been picked out, so it only sees what the four
            // Pickout calls left in the object.
            SysJsonUtil.VerifyEmptyObject("SimJsonEquipSet", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEquipSet __data) {
            var jsonData = SysJsonData.CreateDictionary();
            jsonData["res"] = __data.res;
            jsonData["msg"] = __data.msg;
            jsonData["stat"] = __data.stat;
            jsonData["nextTutorialId"] = __data.nextTutorialId;
            return jsonData;
        }
    }
}
