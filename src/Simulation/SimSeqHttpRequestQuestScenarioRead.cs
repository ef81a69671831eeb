/*
 * Sends the quest scenario read request, with an optional questId, to the QuestScenarioRead.do
 * path and maps the reply to SimJsonQuestScenarioRead. It follows the same flow as the room list
 * request: flagged fields, client_wait copied to SimSeqHttpRequestManager before mapping, and a
 * two-phase dummy server path that feeds the same status getters.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqHttpRequestQuestScenarioRead
    : SimSeqHttpRequestBase {
    private int __questId = 0;
    private bool __questId__set = false;
    private SimJsonQuestScenarioRead __jsonResult;
    private SysCommandRequest request_;

    public SimSeqHttpRequestQuestScenarioRead(){
    }
    
    public int questId{
        get{ return __questId; }
        set{ __questId = value; __questId__set = true; }
    }
    
    public SimJsonQuestScenarioRead jsonResult {
        get {
            return __jsonResult;
        }
    }
    
    protected override string url {
        get {
            return "/socialsv/game/quest/QuestScenarioRead.do";
        }
    }
    
    protected override void setupField_( SysHttpRequest httpRequest ){
        // questId is sent once the setter has been called, even when the value is 0.
        if(__questId__set){
            httpRequest.AddField("questId", __questId.ToString());
        }
    }
    protected override object Deserialize( string __jsonText ){
            SysJsonData __jsonData = SysJsonData.CreateFromJsonText( __jsonText );
            var __node = __jsonData.Find("client_wait");
            if (__node != null) {
                // When client_wait is absent from the reply, SimSeqHttpRequestManager.client_wait
                // keeps its previous value.
                SimSeqHttpRequestManager.client_wait = __node.intValue;
            }
            __jsonResult = SimJsonQuestScenarioReadSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
    }
    
    protected override void cmdDummyServer(){
        switch( phase ){
        case 0:
            WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestScenarioRead(this) ) );
            ++phase;
            break;
        case 1:
            // A result that is not a SimJsonQuestScenarioRead becomes null here, so GetResCode and
            // GetResStatus then return -1.
            __jsonResult = lastRequest.result as SimJsonQuestScenarioRead;
            Done( __jsonResult );
            break;
        }
    }
    
    protected override int GetResCode(){
        if ( __jsonResult == null ){
            return -1;
        }
        return __jsonResult.res;
    }
    
    protected override string GetErrorMessage(){
        if( __jsonResult == null ) {
            return string.Empty;
        }
        return __jsonResult.msg;
    }
    
    protected override int GetResStatus(){
        if( __jsonResult == null ) {
            return -1;
        }
        return __jsonResult.stat;
    }
}
}
