/*
 * Defines the room list response and its serializer. SimJsonQuestRoomList carries res, msg, stat
 * and an array of rooms. DeserializeJsonData checks each key with SysJsonUtil.Verify and builds
 * each room through SimJsonQuestRoomDataSerializer, and SerializeJsonData writes them back the
 * same way.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
public class SimJsonQuestRoomList {
    public int res = 0;
    public string msg = string.Empty;
    public int stat = 0;
    /// <summary>
    /// Starts as an empty array rather than null, so SerializeJsonData's foreach has something to
    /// walk when no room list was read.
    /// </summary>
    public SimJsonQuestRoomData[] room = new SimJsonQuestRoomData[0] ;
    
    public SimJsonQuestRoomList(){
    }
}

public class SimJsonQuestRoomListSerializer {
    public SimJsonQuestRoomListSerializer(){
    }
    
    public static SimJsonQuestRoomList Deserialize( string __jsonText ){
        SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );
        return DeserializeJsonData( jsonData );
    }
    
    public static string Serialize( SimJsonQuestRoomList __data ){
        var __jsonData = SerializeJsonData( __data );
        return __jsonData.ToString ( true, true );
    }
    
    /// <summary>
    /// Fields keep their initial values when a key is absent or fails Verify; for room, that means
    /// the empty array.
    /// </summary>
    public static SimJsonQuestRoomList DeserializeJsonData( SysJsonData __jsonData ){
        SimJsonQuestRoomList __data = new SimJsonQuestRoomList();
        
        {
            var __node = __jsonData.Pickout("res");
            if(SysJsonUtil.Verify("SimJsonQuestRoomList.res", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.res = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("msg");
            if(SysJsonUtil.Verify("SimJsonQuestRoomList.msg", ref __node, SysJsonType.String, false, double.MinValue, double.MaxValue, null )){
                    __data.msg = __node.GetString();
            }
        }
        
        {
            var __node = __jsonData.Pickout("stat");
            if(SysJsonUtil.Verify("SimJsonQuestRoomList.stat", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.stat = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("room");
            if(SysJsonUtil.Verify("SimJsonQuestRoomList.room", ref __node, SysJsonType.List, true, double.MinValue, double.MaxValue, null )){
                    int __listCount;
                    __listCount = __node.Count;
                    // The array is sized to the list's Count and replaces the default. For
                    // example, a list of 3 nodes gives room[0] to room[2], each built by the room
                    // serializer, whose own key checks apply to every element.
                    __data.room = new SimJsonQuestRoomData[ __listCount ];
                    for( int __index = 0; __index < __listCount; ++__index) {
                        __data.room[__index] = SimJsonQuestRoomDataSerializer.DeserializeJsonData(__node[__index]);
                    }
            }
        }
        
        // Called after all four keys have gone through Pickout, on the same object.
        SysJsonUtil.VerifyEmptyObject( "SimJsonQuestRoomList", __jsonData );
        return __data;
    }
    
    public static SysJsonData SerializeJsonData( SimJsonQuestRoomList __data ){
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)__data.stat;
            // An empty room array still adds an empty room list. Each element goes through the room
            // serializer's SerializeJsonData.
            __jsonData["room"] = SysJsonData.CreateList();
            foreach(var __element in __data.room) {
                __jsonData["room"].Add(SimJsonQuestRoomDataSerializer.SerializeJsonData( __element ));
            }
            return __jsonData;
    }
}
}
