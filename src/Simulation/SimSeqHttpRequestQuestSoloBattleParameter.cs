/*
 * Sends the solo battle parameter request to the QuestSoloBattleParameter.do path with optional
 * questId, helperUserId and deckNo, and maps the reply to SimJsonQuestSoloBattleParameter through
 * its serializer. Each parameter is sent only when its setter has run. client_wait in the reply is
 * copied into SimSeqHttpRequestManager first, and the dummy server path takes its result from
 * lastRequest in phase 1.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqHttpRequestQuestSoloBattleParameter
    : SimSeqHttpRequestBase {
    private int __questId = 0;
    private bool __questId__set = false;
    private int __helperUserId = 0;
    private bool __helperUserId__set = false;
    private int __deckNo = 0;
    private bool __deckNo__set = false;
    private SimJsonQuestSoloBattleParameter __jsonResult;
    private SysCommandRequest request_;

    public SimSeqHttpRequestQuestSoloBattleParameter(){
    }
    
    public int questId{
        get{ return __questId; }
        set{ __questId = value; __questId__set = true; }
    }
    
    public int helperUserId{
        get{ return __helperUserId; }
        set{ __helperUserId = value; __helperUserId__set = true; }
    }
    
    public int deckNo{
        get{ return __deckNo; }
        set{ __deckNo = value; __deckNo__set = true; }
    }
    
    public SimJsonQuestSoloBattleParameter jsonResult {
        get {
            return __jsonResult;
        }
    }
    
    protected override string url {
        get {
            return "/socialsv/game/quest/QuestSoloBattleParameter.do";
        }
    }
    
    /// <summary>
    /// Field order is fixed as questId, helperUserId, deckNo. Setting only deckNo = 2 sends just
    /// deckNo=2, and the other two are omitted rather than sent as 0.
    /// </summary>
    protected override void setupField_( SysHttpRequest httpRequest ){
        if(__questId__set){
            httpRequest.AddField("questId", __questId.ToString());
        }
        if(__helperUserId__set){
            httpRequest.AddField("helperUserId", __helperUserId.ToString());
        }
        if(__deckNo__set){
            httpRequest.AddField("deckNo", __deckNo.ToString());
        }
    }
    protected override object Deserialize( string __jsonText ){
            SysJsonData __jsonData = SysJsonData.CreateFromJsonText( __jsonText );
            var __node = __jsonData.Find("client_wait");
            if (__node != null) {
                SimSeqHttpRequestManager.client_wait = __node.intValue;
            }
            // The status getters below read res, msg and stat from this result, so
            // SimJsonQuestSoloBattleParameter has to carry those fields.
            __jsonResult = SimJsonQuestSoloBattleParameterSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
    }
    
    protected override void cmdDummyServer(){
        switch( phase ){
        case 0:
            WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestSoloBattleParameter(this) ) );
            ++phase;
            break;
        case 1:
            __jsonResult = lastRequest.result as SimJsonQuestSoloBattleParameter;
            Done( __jsonResult );
            break;
        }
    }
    
    /// <summary>
    /// Returns -1 before any result is stored, or when the phase 1 cast produced null.
    /// </summary>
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
