/*
 * Converts SimJsonEventLoginBonusData to and from SysJsonData, with the same text entry points as
 * the other serializers. In both directions each reward element is passed to
 * SimJsonLoginBonusRewardDataSerializer, so this class handles only the list shape and the three
 * int fields.
 */
using System.Collections.Generic;
using DRAROTEC;


namespace Simulation {
    public class SimJsonEventLoginBonusDataSerializer {
        public static SimJsonEventLoginBonusData Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }
        public static string Serialize(SimJsonEventLoginBonusData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }
        public static SimJsonEventLoginBonusData DeserializeJsonData(SysJsonData __jsonData) {
            var data = new SimJsonEventLoginBonusData();
            {
                SysJsonData subdata = __jsonData.Pickout("days");
                if (SysJsonUtil.Verify("SimJsonEventLoginBonusData.days", ref subdata, SysJsonType.Long, true)) {
                    data.days = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("rewards");
                if (SysJsonUtil.Verify("SimJsonEventLoginBonusData.rewards", ref subdata, SysJsonType.List, true)) {
                    // The array is sized from the JSON list and replaces the default empty array.
                    // An empty list gives a zero-length array, and a key that fails Verify keeps
                    // the default.
                    data.rewards = new SimJsonLoginBonusRewardData[subdata.Count];
                    for(int i=0;i<subdata.Count;++i) {
                        data.rewards[i]=SimJsonLoginBonusRewardDataSerializer.DeserializeJsonData(subdata[i]);
                    }
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("banner");
                if (SysJsonUtil.Verify("SimJsonEventLoginBonusData.banner", ref subdata, SysJsonType.Long, true)) {
                    data.banner = (int)subdata.GetLong();
                }
            }
            {
                SysJsonData subdata = __jsonData.Pickout("bg");
                if (SysJsonUtil.Verify("SimJsonEventLoginBonusData.bg", ref subdata, SysJsonType.Long, true)) {
                    data.bg = (int)subdata.GetLong();
                }
            }
            // Called last, so it inspects the object after days, rewards, banner and bg have all
            // been picked out.
            SysJsonUtil.VerifyEmptyObject("SimJsonEventLoginBonusData", __jsonData);
            return data;
        }
        public static SysJsonData SerializeJsonData(SimJsonEventLoginBonusData __data) {
            var jsonData = SysJsonData.CreateDictionary();
            jsonData["days"] = __data.days;
            // Each reward is serialized and appended to the rewards entry in array order. With an
            // empty rewards array the loop never runs, so this method never writes rewards.
            foreach(SimJsonLoginBonusRewardData valueInstance in __data.rewards) {
                     jsonData["rewards"].Add(SimJsonLoginBonusRewardDataSerializer.SerializeJsonData(valueInstance));
            }
            jsonData["banner"] = __data.banner;
            jsonData["bg"] = __data.bg;
            return jsonData;
        }
    }
}
