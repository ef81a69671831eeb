/*
 * Converts a response between JSON and SimJsonEventMissionRewardGet. The response holds a result
 * code, an optional message, status and tutorial id, and a nested event mission object. The nested
 * object goes to SimJsonEventMissionDataSerializer, which in turn hands each mission entry to the
 * item serializer. As a result, one call to DeserializeJsonData walks the whole tree and runs an
 * unknown-key check at every level under that level's type name.
 */
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
    public class SimJsonEventMissionRewardGetSerializer {
        /// <summary>
        /// Parsing and validation share one path: the text becomes a SysJsonData tree that is
        /// handed straight to DeserializeJsonData.
        /// </summary>
        public static SimJsonEventMissionRewardGet Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEventMissionRewardGet __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        /// <summary>
        /// res and eventMission are required; msg, stat and nextTutorialId are optional.
        /// </summary>
        public static SimJsonEventMissionRewardGet DeserializeJsonData(SysJsonData __jsonData) {
            var data = new SimJsonEventMissionRewardGet();
            {
                SysJsonData subdata = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonEventMissionRewardGet.res", ref subdata, SysJsonType.Long, true)) {
                    // res is narrowed from long to int with no range check, as are stat and
                    // nextTutorialId below.
                    data.res = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonEventMissionRewardGet.msg", ref subdata, SysJsonType.String, false)) {
                    data.msg = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonEventMissionRewardGet.stat", ref subdata, SysJsonType.Long, false)) {
                    data.stat = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("eventMission");
                // eventMission must be an object and is parsed in full, including the refreshed
                // mission list.
                if (SysJsonUtil.Verify("SimJsonEventMissionRewardGet.eventMission", ref subdata, SysJsonType.Dictionary, true)) {
                    data.eventMission = SimJsonEventMissionDataSerializer.DeserializeJsonData(subdata);
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("nextTutorialId");
                if (SysJsonUtil.Verify("SimJsonEventMissionRewardGet.nextTutorialId", ref subdata, SysJsonType.Long, false)) {
                    data.nextTutorialId = (int)subdata.GetLong();
                }
            }
            // Runs last, so a key added to the reply without a matching field is reported.
            SysJsonUtil.VerifyEmptyObject("SimJsonEventMissionRewardGet", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEventMissionRewardGet __data) {
            var jsonData = SysJsonData.CreateDictionary();
            // All five keys are written, optional ones included, in the same order in which they
            // are read.
            jsonData["res"] = __data.res;
            jsonData["msg"] = __data.msg;
            jsonData["stat"] = __data.stat;
            // The nested mission data is stored as a nested object.
            jsonData["eventMission"] = SimJsonEventMissionDataSerializer.SerializeJsonData(__data.eventMission);
            jsonData["nextTutorialId"] = __data.nextTutorialId;
            return jsonData;
        }
    }
}
