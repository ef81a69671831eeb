/*
 * Maps a single event mission entry between JSON and SimJsonEventMissionItemData, including its
 * nested reward object, which is handed to SimJsonRewardDataSerializer in both directions.
 * DeserializeJsonData reads fourteen keys one block at a time, each guarded by a type check, and
 * stores a value only when that check passes. Its final VerifyEmptyObject call depends on every
 * earlier read having removed its key first. SerializeJsonData writes the same fourteen keys into
 * a new dictionary, and the two string entry points wrap these methods with JSON text parsing and
 * formatting.
 */
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
    public class SimJsonEventMissionItemDataSerializer {
        /// <summary>
        /// Parses the text and then defers to DeserializeJsonData, so every key and type check
        /// applies equally to text input.
        /// </summary>
        public static SimJsonEventMissionItemData Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEventMissionItemData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        /// <summary>
        /// The keys from missionId to transitionParam are required; limitMsg, limitTime and
        /// startScenario are optional and keep their defaults when absent.
        /// </summary>
        public static SimJsonEventMissionItemData DeserializeJsonData(SysJsonData __jsonData) {
            // Fields start at the new object's defaults, and any key whose check does not pass
            // leaves its field untouched.
            var data = new SimJsonEventMissionItemData();
            {
                SysJsonData subdata = __jsonData.Pickout("missionId");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.missionId", ref subdata, SysJsonType.Long, true)) {
                    data.missionId = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("isClear");
                // isClear and isGet are read as two separate flags, and no relation between them
                // is enforced here.
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.isClear", ref subdata, SysJsonType.Bool, true)) {
                    data.isClear = subdata.GetBool();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("isGet");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.isGet", ref subdata, SysJsonType.Bool, true)) {
                    data.isGet = subdata.GetBool();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("title");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.title", ref subdata, SysJsonType.String, true)) {
                    data.title = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("category");
                // category is kept as a raw int, as is transition below, and nothing here maps
                // either one to named values or checks its range.
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.category", ref subdata, SysJsonType.Long, true)) {
                    data.category = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("reward");
                // reward must be a JSON object and is parsed by its own serializer, which sees
                // only the reward's keys.
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.reward", ref subdata, SysJsonType.Dictionary, true)) {
                    data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(subdata);
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("progress");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.progress", ref subdata, SysJsonType.Long, true)) {
                    // progress and progressBase are each narrowed from long to int, with no check
                    // of one against the other.
                    data.progress = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("progressBase");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.progressBase", ref subdata, SysJsonType.Long, true)) {
                    data.progressBase = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("content");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.content", ref subdata, SysJsonType.String, true)) {
                    data.content = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("transition");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.transition", ref subdata, SysJsonType.Long, true)) {
                    data.transition = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("transitionParam");
                // transitionParam is stored as received, with no cross-check against transition.
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.transitionParam", ref subdata, SysJsonType.Long, true)) {
                    data.transitionParam = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("limitMsg");
                // The three trailing keys are optional, so an entry without them still parses, and
                // limitMsg, limitTime and startScenario then keep their default values.
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.limitMsg", ref subdata, SysJsonType.String, false)) {
                    data.limitMsg = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("limitTime");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.limitTime", ref subdata, SysJsonType.Long, false)) {
                    // limitTime is the only field kept at full long width.
                    data.limitTime = subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("startScenario");
                if (SysJsonUtil.Verify("SimJsonEventMissionItemData.startScenario", ref subdata, SysJsonType.String, false)) {
                    data.startScenario = subdata.GetString();
                }
            }
            // Checked after every Pickout, so an unknown key in a mission entry is reported under
            // this type's name.
            SysJsonUtil.VerifyEmptyObject("SimJsonEventMissionItemData", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEventMissionItemData __data) {
            // Writes all fourteen keys, optional ones included, so the output always carries
            // limitMsg, limitTime and startScenario even when they were absent on input.
            var jsonData = SysJsonData.CreateDictionary();
            jsonData["missionId"] = __data.missionId;
            jsonData["isClear"] = __data.isClear;
            jsonData["isGet"] = __data.isGet;
            jsonData["title"] = __data.title;
            jsonData["category"] = __data.category;
            // The nested reward is stored as a JSON object.
            jsonData["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
            jsonData["progress"] = __data.progress;
            jsonData["progressBase"] = __data.progressBase;
            jsonData["content"] = __data.content;
            jsonData["transition"] = __data.transition;
            jsonData["transitionParam"] = __data.transitionParam;
            jsonData["limitMsg"] = __data.limitMsg;
            // limitTime is written back as the full long it was read as, so no narrowing applies
            // on the way out.
            jsonData["limitTime"] = __data.limitTime;
            jsonData["startScenario"] = __data.startScenario;
            return jsonData;
        }
    }
}
