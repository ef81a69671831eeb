/*
 * Holds three int fields and converts them to and from JSON. Deserialize and Serialize wrap
 * DeserializeJsonData and SerializeJsonData around text parsing and ToString.
 */
namespace Simulation
{
    public class SimJsonGuildRankingData
    {
        public int guildId;
        public int nowRanking;
        public int maxRanking;
    }

    public class SimJsonGuildRankingDataSerializer
    {
        static public SimJsonGuildRankingData Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildRankingData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        static public SimJsonGuildRankingData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonGuildRankingData();
            {
                var j = __jsonData.Pickout("guildId");
                // All three keys pass true as Verify's fourth argument, as res does in the
                // response serializers. Each value is assigned only when Verify returns true;
                // otherwise the field stays 0.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRankingData.guildId", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    // The bounds passed to Verify are the whole double range, so values outside
                    // int range are not rejected. The unchecked cast wraps them, so 4294967297
                    // becomes 1.
                    __data.guildId = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("nowRanking");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRankingData.nowRanking", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    __data.nowRanking = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("maxRanking");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildRankingData.maxRanking", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    __data.maxRanking = (int)j.GetLong();
                }
            }
            
            // Must stay after the three Pickout blocks, so that it runs on the object once every
            // known key has been picked out.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildRankingData", __jsonData);
            return __data;
        }

        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildRankingData __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            __jsonData["guildId"] = (DRAROTEC.SysJsonData)(__data.guildId);
            __jsonData["nowRanking"] = (DRAROTEC.SysJsonData)(__data.nowRanking);
            __jsonData["maxRanking"] = (DRAROTEC.SysJsonData)(__data.maxRanking);
            return __jsonData;
        }
    }
}
