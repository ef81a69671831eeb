/*
 * Converts event mission data between JSON text and SimJsonEventMissionData, and hands each entry
 * of the mission list to SimJsonEventMissionItemDataSerializer in both directions. Deserialize
 * parses the text into a SysJsonData tree and passes it to DeserializeJsonData. That method picks
 * out the two keys, fills a new object and then checks that nothing else remains. Serialize takes
 * the reverse path through SerializeJsonData.
 */
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
    public class SimJsonEventMissionDataSerializer {
        public static SimJsonEventMissionData Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEventMissionData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        /// <summary>
        /// Both keys are optional here; when mission is missing, the default empty array is kept.
        /// </summary>
        public static SimJsonEventMissionData DeserializeJsonData(SysJsonData __jsonData) {
            var data = new SimJsonEventMissionData();
            {
                SysJsonData subdata = __jsonData.Pickout("tutorialMissionId");
                if (SysJsonUtil.Verify("SimJsonEventMissionData.tutorialMissionId", ref subdata, SysJsonType.Long, false)) {
                    data.tutorialMissionId = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("mission");
                if (SysJsonUtil.Verify("SimJsonEventMissionData.mission", ref subdata, SysJsonType.List, false)) {
                    // The array is sized from the list count and filled by index, so element i of
                    // the JSON list becomes mission[i], and each element is parsed in full by the
                    // item serializer.
                    data.mission = new SimJsonEventMissionItemData[subdata.Count];
                    for(int i=0;i<subdata.Count;++i) {
                        data.mission[i]=SimJsonEventMissionItemDataSerializer.DeserializeJsonData(subdata[i]);
                    }
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonEventMissionData", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEventMissionData __data) {
            var jsonData = SysJsonData.CreateDictionary();
            // Every field is written whether or not it was present when read, so a round trip
            // outputs tutorialMissionId even when the input lacked it.
            jsonData["tutorialMissionId"] = __data.tutorialMissionId;
            foreach(SimJsonEventMissionItemData valueInstance in __data.mission) {
                     jsonData["mission"].Add(SimJsonEventMissionItemDataSerializer.SerializeJsonData(valueInstance));
            }
            return jsonData;
        }
    }
}
