/*
 * Converts a solo quest battle-settings reply between JSON text, a SysJsonData tree and a plain
 * object. Deserialize parses the text and hands the tree to DeserializeJsonData. That method picks
 * out each key in turn, checks its type and whether it is required with SysJsonUtil.Verify, and
 * copies each accepted value onto a new object. Serialize goes the other way through
 * SerializeJsonData. Both directions hand the nested battleParameter to
 * SimJsonBattleParameterDataSerializer.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// Reply with the battle settings for a solo quest. battleParameter starts as an empty object, so
/// it is not null before parsing.
/// </summary>
public class SimJsonQuestSoloBattleParameter {
    public int res = 0;
    public string msg = string.Empty;
    public int stat = 0;
    public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData();
    public int cp = 0;
    
    public SimJsonQuestSoloBattleParameter(){
    }
}

public class SimJsonQuestSoloBattleParameterSerializer {
    public SimJsonQuestSoloBattleParameterSerializer(){
    }
    
    public static SimJsonQuestSoloBattleParameter Deserialize( string __jsonText ){
        SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );
        return DeserializeJsonData( jsonData );
    }
    
    public static string Serialize( SimJsonQuestSoloBattleParameter __data ){
        var __jsonData = SerializeJsonData( __data );
        return __jsonData.ToString ( true, true );
    }
    
    /// <summary>
    /// res, battleParameter and cp are required, while msg and stat are optional.
    /// </summary>
    public static SimJsonQuestSoloBattleParameter DeserializeJsonData( SysJsonData __jsonData ){
        // Starting from a new object means an optional key that is absent keeps the field default,
        // such as 0 for stat or the empty string for msg.
        SimJsonQuestSoloBattleParameter __data = new SimJsonQuestSoloBattleParameter();
        
        {
            var __node = __jsonData.Pickout("res");
            if(SysJsonUtil.Verify("SimJsonQuestSoloBattleParameter.res", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    // Verify is given the full double range, so there is no range check here, and
                    // the cast from long to int drops the high bits; in the default unchecked
                    // context 2147483648 becomes -2147483648.
                    __data.res = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("msg");
            if(SysJsonUtil.Verify("SimJsonQuestSoloBattleParameter.msg", ref __node, SysJsonType.String, false, double.MinValue, double.MaxValue, null )){
                    __data.msg = __node.GetString();
            }
        }
        
        {
            var __node = __jsonData.Pickout("stat");
            if(SysJsonUtil.Verify("SimJsonQuestSoloBattleParameter.stat", ref __node, SysJsonType.Long, false, double.MinValue, double.MaxValue, null )){
                    __data.stat = (int)__node.GetLong();
            }
        }
        
        {
            var __node = __jsonData.Pickout("battleParameter");
            if(SysJsonUtil.Verify("SimJsonQuestSoloBattleParameter.battleParameter", ref __node, SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null )){
                    // A present key replaces the default object with the parsed one, which must be
                    // a dictionary.
                    __data.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(__node);
            }
        }
        
        {
            var __node = __jsonData.Pickout("cp");
            // Unlike stat, cp must be present, and it is narrowed to int in the same way as res.
            if(SysJsonUtil.Verify("SimJsonQuestSoloBattleParameter.cp", ref __node, SysJsonType.Long, true, double.MinValue, double.MaxValue, null )){
                    __data.cp = (int)__node.GetLong();
            }
        }
        
        // Reports any key that is still left after the five fields above have been removed.
        SysJsonUtil.VerifyEmptyObject( "SimJsonQuestSoloBattleParameter", __jsonData );
        return __data;
    }
    
    public static SysJsonData SerializeJsonData( SimJsonQuestSoloBattleParameter __data ){
            // All five keys are written every time, even when they hold defaults, so the output
            // always has the keys that DeserializeJsonData requires.
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)__data.stat;
            // The nested object goes through the text-producing Serialize, and the resulting
            // string is then cast to SysJsonData, while the numbers and msg are cast directly.
            __jsonData["battleParameter"] = (SysJsonData)SimJsonBattleParameterDataSerializer.Serialize( __data.battleParameter );
            __jsonData["cp"] = (SysJsonData)__data.cp;
            return __jsonData;
    }
}
}
