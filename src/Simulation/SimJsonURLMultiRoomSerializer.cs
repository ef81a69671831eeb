/*
 * Translates the URL multiplay room response between SimJsonURLMultiRoom and a DRAROTEC JSON tree.
 * DeserializeJsonData reads the status fields, the expired flag and the room list, handing each
 * list element to SimJsonQuestRoomDataSerializer. SerializeJsonData does the reverse, and the
 * string-level Deserialize and Serialize only parse or render around them. Fields Verify does not
 * accept keep the class defaults, so a missing room list leaves a zero-length array rather than
 * null.
 */
using System;

namespace Simulation
{
    
    
    public class SimJsonURLMultiRoomSerializer
    {
        public static Simulation.SimJsonURLMultiRoom Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }
        
        public static string Serialize(Simulation.SimJsonURLMultiRoom __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }
        
        public static Simulation.SimJsonURLMultiRoom DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            Simulation.SimJsonURLMultiRoom __data;
            __data = new Simulation.SimJsonURLMultiRoom();
            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiRoom.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // Long values are narrowed to int with a cast that is unchecked by default, so
                // 4294967297 would become 1.
                __data.res = ((int)(__res.GetLong()));
            }
            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiRoom.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __data.msg = __msg.GetString();
            }
            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiRoom.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __data.stat = ((int)(__stat.GetLong()));
            }
            DRAROTEC.SysJsonData __expired = __jsonData.Pickout("expired");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiRoom.expired", ref __expired, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null))
            {
                __data.expired = __expired.GetBool();
            }
            DRAROTEC.SysJsonData __room = __jsonData.Pickout("room");
            // room passes false to Verify like msg and stat, unlike res and expired. When
            // accepted, the array is sized to the list count first and filled in index order, so
            // three JSON entries give room[0] to room[2] in the same order.
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonURLMultiRoom.room", ref __room, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null))
            {
                __data.room = new Simulation.SimJsonQuestRoomData[__room.Count];
                for (int __index1 = 0; (__index1 < __room.Count); __index1 = (__index1 + 1))
                {
                    __data.room[__index1] = Simulation.SimJsonQuestRoomDataSerializer.DeserializeJsonData(__room[__index1]);
                }
            }
            // Runs after every key has been passed to Pickout, so it sees the object as left once
            // all five fields are read.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonURLMultiRoom", __jsonData);
            return __data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonURLMultiRoom __data)
        {
            DRAROTEC.SysJsonData __jsonData;
            __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            __jsonData["res"] = ((long)(__data.res));
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = ((long)(__data.stat));
            __jsonData["expired"] = __data.expired;
            // Elements are serialized in array order, so room[0] becomes the first list entry.
            Simulation.SimJsonQuestRoomData[] __arrayTemp7 = __data.room;
            int __arrayCount7 = __arrayTemp7.Length;
            for (int __index7 = 0; (__index7 < __arrayCount7); __index7 = (__index7 + 1))
            {
                Simulation.SimJsonQuestRoomData __itemRoom = __arrayTemp7[__index7];
                // Each room is added as a nested object.
                __jsonData["room"].Add(Simulation.SimJsonQuestRoomDataSerializer.SerializeJsonData(__itemRoom));
            }
            return __jsonData;
        }
    }
}
