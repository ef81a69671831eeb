/*
 * Converts guild-offered responses between JSON text, the library's SysJsonData tree and
 * SimJsonGuildOffered objects. Deserialize parses the text and hands the tree to
 * DeserializeJsonData, which reads res, msg and stat and two object lists, passing each list
 * element to the guild-data or player-data serializer. Serialize goes the other way through
 * SerializeJsonData and ToString. A key is copied into the object only when Verify returns true,
 * so a rejected key leaves that field at its initial value.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Simulation
{
    public class SimJsonGuildOfferedSerializer
    {
        static public SimJsonGuildOffered Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        static public string Serialize(SimJsonGuildOffered __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        static public SimJsonGuildOffered DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonGuildOffered();
            {
                var j = __jsonData.Pickout("res");
                // Verify is given the whole double range as bounds, so it does not limit the
                // number. In the default unchecked context the narrowing cast keeps only the low
                // 32 bits, so 2147483648 becomes -2147483648.
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffered.res", ref j, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue) == true)
                {
                    __data.res = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("msg");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffered.msg", ref j, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.msg = j.GetString();
                }
            }

            {
                var j = __jsonData.Pickout("stat");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffered.stat", ref j, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue) == true)
                {
                    __data.stat = (int)j.GetLong();
                }
            }

            {
                var j = __jsonData.Pickout("offerList");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffered.offerList", ref j, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue) == true)
                {
                    // The array is sized from the JSON list, so an empty list gives a zero-length
                    // array. SimJsonGuildDataSerializer converts each element in index order.
                    __data.offerList = new SimJsonGuildData[j.Count];
                    for (int i = 0; i < j.Count; i++)
                    {
                        __data.offerList[i] = SimJsonGuildDataSerializer.DeserializeJsonData(j[i]);
                    }
                }
            }

            {
                var j = __jsonData.Pickout("friendList");
                if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildOffered.friendList", ref j, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue) == true)
                {
                    // Same shape as offerList, but each element becomes a SimJsonPlayerData built
                    // by SimJsonPlayerDataSerializer.
                    __data.friendList = new SimJsonPlayerData[j.Count];
                    for (int i = 0; i < j.Count; i++)
                    {
                        __data.friendList[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(j[i]);
                    }
                }
            }

            // Runs after all five keys have gone through Pickout, so a Pickout block for any new
            // field has to be placed above this call.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildOffered", __jsonData);
            return __data;
        }

        static public DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuildOffered __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // Keys are written as res, msg, stat, offerList and friendList, the same five keys
            // DeserializeJsonData reads.
            __jsonData["res"] = (DRAROTEC.SysJsonData)(__data.res);
            __jsonData["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __jsonData["stat"] = (DRAROTEC.SysJsonData)(__data.stat);
            // Iterates the arrays directly, so a null offerList or friendList throws here; each
            // element is added as a JSON object, and an empty list is still written.
            __jsonData["offerList"] = DRAROTEC.SysJsonData.CreateList();
            foreach (var v in __data.offerList)
            {
                __jsonData["offerList"].Add(SimJsonGuildDataSerializer.SerializeJsonData(v));
            }
            __jsonData["friendList"] = DRAROTEC.SysJsonData.CreateList();
            foreach (var v in __data.friendList)
            {
                __jsonData["friendList"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(v));
            }
            return __jsonData;
        }
    }
}
