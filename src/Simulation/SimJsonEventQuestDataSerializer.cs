/*
 * Converts one event's quest listing between JSON and SimJsonEventQuestData. The listing holds
 * numeric ids and type, a title, limit text, lock and unlock settings, two flags and an ordered
 * list of quests that SimJsonQuestDataSerializer handles entry by entry. DeserializeJsonData reads
 * each key in a fixed order, stores a value only when its check passes, and then reports any keys
 * that are left. SerializeJsonData builds a dictionary with the same twelve keys.
 */
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
    public class SimJsonEventQuestDataSerializer {
        /// <summary>
        /// The text is parsed into a SysJsonData tree first, so the same checks run whether input
        /// arrives as text or as an already-parsed node.
        /// </summary>
        public static SimJsonEventQuestData Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEventQuestData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        /// <summary>
        /// isLock and the three unlock fields are optional; every other key is required.
        /// </summary>
        public static SimJsonEventQuestData DeserializeJsonData(SysJsonData __jsonData) {
            // An event with no lock data may omit isLock and the unlock keys, and those fields
            // then keep the defaults of the new object.
            var data = new SimJsonEventQuestData();
            {
                SysJsonData subdata = __jsonData.Pickout("eventQuestId");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.eventQuestId", ref subdata, SysJsonType.Long, true)) {
                    data.eventQuestId = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("eventType");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.eventType", ref subdata, SysJsonType.Long, true)) {
                    data.eventType = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("bannerId");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.bannerId", ref subdata, SysJsonType.Long, true)) {
                    data.bannerId = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("title");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.title", ref subdata, SysJsonType.String, true)) {
                    data.title = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("limit");
                // limit is read as a string, not as a number.
                if (SysJsonUtil.Verify("SimJsonEventQuestData.limit", ref subdata, SysJsonType.String, true)) {
                    // The string is stored exactly as received and no parsing of it happens here,
                    // so any format check is left to the code that reads the field.
                    data.limit = subdata.GetString();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("isLock");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.isLock", ref subdata, SysJsonType.Bool, false)) {
                    data.isLock = subdata.GetBool();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("unlockItemId");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.unlockItemId", ref subdata, SysJsonType.Long, false)) {
                    // unlockItemId, unlockItemNum and unlockHour are read independently of each
                    // other. Any subset of them may be present, and none is checked against
                    // isLock.
                    data.unlockItemId = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("unlockItemNum");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.unlockItemNum", ref subdata, SysJsonType.Long, false)) {
                    data.unlockItemNum = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("unlockHour");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.unlockHour", ref subdata, SysJsonType.Long, false)) {
                    data.unlockHour = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("questData");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.questData", ref subdata, SysJsonType.List, true)) {
                    // The quests are rebuilt in list order; an empty list gives a zero-length
                    // array.
                    data.questData = new SimJsonQuestData[subdata.Count];
                    for(int i=0;i<subdata.Count;++i) {
                        // Each list element is passed whole to SimJsonQuestDataSerializer, and
                        // element i of the JSON list becomes questData[i].
                        data.questData[i]=SimJsonQuestDataSerializer.DeserializeJsonData(subdata[i]);
                    }
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("hasCompReward");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.hasCompReward", ref subdata, SysJsonType.Bool, true)) {
                    // Both trailing flags are required, so a reply missing either one fails
                    // verification, even though the lock flag above is optional.
                    data.hasCompReward = subdata.GetBool();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("mark");
                if (SysJsonUtil.Verify("SimJsonEventQuestData.mark", ref subdata, SysJsonType.Bool, true)) {
                    data.mark = subdata.GetBool();
                }
            }
            // Runs after every Pickout so that only unread keys remain to be reported.
            SysJsonUtil.VerifyEmptyObject("SimJsonEventQuestData", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEventQuestData __data) {
            // All twelve keys are written, so isLock and the unlock fields appear in the output
            // even when they were missing from the input.
            var jsonData = SysJsonData.CreateDictionary();
            jsonData["eventQuestId"] = __data.eventQuestId;
            jsonData["eventType"] = __data.eventType;
            jsonData["bannerId"] = __data.bannerId;
            jsonData["title"] = __data.title;
            jsonData["limit"] = __data.limit;
            jsonData["isLock"] = __data.isLock;
            jsonData["unlockItemId"] = __data.unlockItemId;
            jsonData["unlockItemNum"] = __data.unlockItemNum;
            jsonData["unlockHour"] = __data.unlockHour;
            // Quests are appended one by one under questData, so an empty array writes no entries.
            jsonData["questData"] = SysJsonData.CreateList();
            foreach(SimJsonQuestData valueInstance in __data.questData) {
                     jsonData["questData"].Add(SimJsonQuestDataSerializer.SerializeJsonData(valueInstance));
            }
            jsonData["hasCompReward"] = __data.hasCompReward;
            jsonData["mark"] = __data.mark;
            return jsonData;
        }
    }
}
