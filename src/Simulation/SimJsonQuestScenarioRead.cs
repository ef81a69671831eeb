/*
 * Defines the response for the scenario read request, which holds only the common res, msg and
 * stat fields, together with its serializer. Deserialization copies each key that passes
 * SysJsonUtil.Verify onto a new object and leaves the rest at 0 or an empty string. Serialization
 * writes all three keys unconditionally.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimJsonQuestScenarioRead {
    public int res = 0;
    public string msg = string.Empty;
    public int stat = 0;
    
    public SimJsonQuestScenarioRead(){
    }
}

public class SimJsonQuestScenarioReadSerializer {
    public SimJsonQuestScenarioReadSerializer(){
    }
    
    public static SimJsonQuestScenarioRead Deserialize( string __jsonText ){
        SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );
        return DeserializeJsonData( jsonData );
    }
    
    public static string Serialize( SimJsonQuestScenarioRead __data ){
        var __jsonData = SerializeJsonData( __data );
        return __jsonData.ToString ( true, true );
    }
    
    public static SimJsonQuestScenarioRead DeserializeJsonData( SysJsonData __jsonData ){
        SimJsonQuestScenarioRead __data = new SimJsonQuestScenarioRead();
        
        {
            var __node = __jsonData.Pickout("res");
            // res is checked with the fourth Verify argument true, while msg and stat pass false,
            // the same split used in the room list response.
            if(SysJsonUtil.Verify("SimJsonQuestScenarioRead.res", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.res = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("msg");
            if(SysJsonUtil.Verify("SimJsonQuestScenarioRead.msg", ref __node, SysJsonType.String, false, double.MinValue, double.MaxValue, null )){
                    __data.msg = __node.GetString();
            }
        }
        
        {
            var __node = __jsonData.Pickout("stat");
            if(SysJsonUtil.Verify("SimJsonQuestScenarioRead.stat", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.stat = (int)__node.GetLong();
            }
        }
        
        // Runs after the three keys have been picked out, on the same object.
        SysJsonUtil.VerifyEmptyObject( "SimJsonQuestScenarioRead", __jsonData );
        return __data;
    }
    
    /// <summary>
    /// The output keys match the names DeserializeJsonData reads, so Deserialize can read its
    /// result back.
    /// </summary>
    public static SysJsonData SerializeJsonData( SimJsonQuestScenarioRead __data ){
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)__data.stat;
            return __jsonData;
    }
}
}
