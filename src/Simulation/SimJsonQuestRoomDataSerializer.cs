/*
 * Converts SimJsonQuestRoomData to and from SysJsonData trees and JSON text. Deserialize parses
 * text and hands the tree to DeserializeJsonData, which takes each known key out in turn, checks
 * its type with SysJsonUtil.Verify and copies it onto a fresh object. Nested dictionaries go to
 * the degree, player and quest qualify serializers. Serialize goes the other way through
 * SerializeJsonData, which writes every field back under the same key names. A key added to one
 * half needs a matching entry in the other half for its value to survive a round trip.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// Holds no state; the static methods do all the work and need no instance.
/// </summary>
public class SimJsonQuestRoomDataSerializer {
    public SimJsonQuestRoomDataSerializer(){
    }
    
    /// <summary>
    /// Parses the text into a SysJsonData tree first, then maps it. What happens on malformed text
    /// is decided by SysJsonData.CreateFromJsonText.
    /// </summary>
    public static SimJsonQuestRoomData Deserialize( string __jsonText ){
        SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );
        return DeserializeJsonData( jsonData );
    }
    
    /// <summary>
    /// Builds the tree with SerializeJsonData and renders it to text, passing both true flags
    /// straight to SysJsonData.ToString.
    /// </summary>
    public static string Serialize( SimJsonQuestRoomData __data ){
        var __jsonData = SerializeJsonData( __data );
        return __jsonData.ToString ( true, true );
    }
    
    /// <summary>
    /// Starts from a new object, so any key that is absent or fails Verify leaves its field at the
    /// declared default. Every block below follows one pattern: Pickout the key, Verify it against
    /// an expected SysJsonType with the whole double range as bounds, and copy it only when Verify
    /// returns true. Verify receives the node by ref, so it may replace the node before the copy.
    /// </summary>
    public static SimJsonQuestRoomData DeserializeJsonData( SysJsonData __jsonData ){
        SimJsonQuestRoomData __data = new SimJsonQuestRoomData();
        
        {
            var __node = __jsonData.Pickout("msHost");
            // The fourth Verify argument is true here and false for other keys such as eventType,
            // rank, name and degreeData. It is the only thing that differs between otherwise
            // identical checks of the same type.
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.msHost", ref __node, SysJsonType.String, true, double.MinValue, double.MaxValue, null )){
                    __data.msHost = __node.GetString();
            }
        }
        
        {
            var __node = __jsonData.Pickout("msPort");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.msPort", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    // JSON integers are read as long and narrowed to int with a plain cast. In
                    // C#'s default unchecked context a value such as 2147483648 wraps to
                    // -2147483648 rather than failing, because the bounds passed to Verify cover
                    // the full double range.
                    __data.msPort = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("distSpid");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.distSpid", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.distSpid = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("lobbySpid");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.lobbySpid", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.lobbySpid = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("roomSpid");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.roomSpid", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.roomSpid = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("questType");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.questType", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.questType = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("eventType");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.eventType", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.eventType = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("questId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.questId", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.questId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("joinNum");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.joinNum", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.joinNum = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("isPassword");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.isPassword", ref __node, SysJsonType.Bool, true, double.MinValue, double.MaxValue, null )){
                    // isPassword is the only Bool-typed key, so it is read with GetBool rather
                    // than GetLong.
                    __data.isPassword = __node.GetBool();
            }
        }
        
        {
            var __node = __jsonData.Pickout("degreeData");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.degreeData", ref __node, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null )){
                    // A dictionary node is handed whole to
                    // SimJsonDegreeDataSerializer.DeserializeJsonData. When the key is missing or
                    // is not a dictionary, degreeData keeps whatever default SimJsonQuestRoomData
                    // gives it.
                    __data.degreeData = SimJsonDegreeDataSerializer.DeserializeJsonData(__node);
            }
        }
        
        {
            var __node = __jsonData.Pickout("rank");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.rank", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.rank = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("name");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.name", ref __node, SysJsonType.String, false, double.MinValue, double.MaxValue, null )){
                    __data.name = __node.GetString();
            }
        }
        
        {
            var __node = __jsonData.Pickout("level");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.level", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.level = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("friend");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.friend", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.friend = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("totalPower");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.totalPower", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.totalPower = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("gender");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.gender", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.gender = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("weaponGearId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.weaponGearId", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.weaponGearId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("headGearId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.headGearId", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.headGearId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("bodyGearId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.bodyGearId", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.bodyGearId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("armGearId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.armGearId", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.armGearId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("face");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.face", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.face = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("userId");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.userId", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.userId = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("rec");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.rec", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.rec = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("player");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.player", ref __node, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null )){
                    // player is read the same way as degreeData, but with the fourth Verify
                    // argument true.
                    __data.player = SimJsonPlayerDataSerializer.DeserializeJsonData(__node);
            }
        }
        
        {
            // The key is spelled with a capital Q, and it must match the key SerializeJsonData
            // writes exactly.
            var __node = __jsonData.Pickout("QuestQualifyData");
            if(SysJsonUtil.Verify("SimJsonQuestRoomData.QuestQualifyData", ref __node, SysJsonType.Dictionary, false, double.MinValue, double.MaxValue, null )){
                    __data.QuestQualifyData = SimJsonQuestQualifyDataSerializer.DeserializeJsonData(__node);
            }
        }
        
        // Called on the same object after all keys have been picked out. It must stay last so that
        // it sees the object after every Pickout call.
        SysJsonUtil.VerifyEmptyObject( "SimJsonQuestRoomData", __jsonData );
        return __data;
    }
    
    /// <summary>
    /// Writes every field, including those whose Verify flag is false on the read side, so the
    /// output always carries all keys, in the same order that DeserializeJsonData reads them.
    /// Scalars go through SysJsonData's explicit conversions from string, int and bool.
    /// </summary>
    public static SysJsonData SerializeJsonData( SimJsonQuestRoomData __data ){
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["msHost"] = (SysJsonData)__data.msHost;
            __jsonData["msPort"] = (SysJsonData)__data.msPort;
            __jsonData["distSpid"] = (SysJsonData)__data.distSpid;
            __jsonData["lobbySpid"] = (SysJsonData)__data.lobbySpid;
            __jsonData["roomSpid"] = (SysJsonData)__data.roomSpid;
            __jsonData["questType"] = (SysJsonData)__data.questType;
            __jsonData["eventType"] = (SysJsonData)__data.eventType;
            __jsonData["questId"] = (SysJsonData)__data.questId;
            __jsonData["joinNum"] = (SysJsonData)__data.joinNum;
            __jsonData["isPassword"] = (SysJsonData)__data.isPassword;
            // The nested objects are built by the other serializers' SerializeJsonData.
            __jsonData["degreeData"] = SimJsonDegreeDataSerializer.SerializeJsonData( __data.degreeData );
            __jsonData["rank"] = (SysJsonData)__data.rank;
            __jsonData["name"] = (SysJsonData)__data.name;
            __jsonData["level"] = (SysJsonData)__data.level;
            __jsonData["friend"] = (SysJsonData)__data.friend;
            __jsonData["totalPower"] = (SysJsonData)__data.totalPower;
            __jsonData["gender"] = (SysJsonData)__data.gender;
            __jsonData["weaponGearId"] = (SysJsonData)__data.weaponGearId;
            __jsonData["headGearId"] = (SysJsonData)__data.headGearId;
            __jsonData["bodyGearId"] = (SysJsonData)__data.bodyGearId;
            __jsonData["armGearId"] = (SysJsonData)__data.armGearId;
            __jsonData["face"] = (SysJsonData)__data.face;
            __jsonData["userId"] = (SysJsonData)__data.userId;
            __jsonData["rec"] = (SysJsonData)__data.rec;
            __jsonData["player"] = SimJsonPlayerDataSerializer.SerializeJsonData( __data.player );
            __jsonData["QuestQualifyData"] = SimJsonQuestQualifyDataSerializer.SerializeJsonData( __data.QuestQualifyData );
            return __jsonData;
    }
}
}
