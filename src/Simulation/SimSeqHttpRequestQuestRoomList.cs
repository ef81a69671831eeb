/*
 * Builds the room list request sent to the QuestRoomList.do path and turns its reply into a
 * SimJsonQuestRoomList. Each search parameter is a value plus a flag that its property setter
 * raises, and setupField_ adds a form field only for flagged values. Deserialize stores
 * client_wait into SimSeqHttpRequestManager and then maps the reply, while cmdDummyServer instead
 * runs a SimSeqDummyServerQuestRoomList sequence in two phases. GetResCode, GetErrorMessage and
 * GetResStatus read from whichever result was stored last.
 */
using UnityEngine;
using DRAROTEC;
using System.Globalization;

namespace Simulation
{
public class SimSeqHttpRequestQuestRoomList
    : SimSeqHttpRequestBase {
    /// <summary>
    /// Every parameter keeps a __set flag beside its value, so an explicit 0 can be told apart from
    /// a value that was never set. Only the setters turn a flag on, and nothing here turns it off.
    /// </summary>
    private float __pos_x = (float)0;
    private bool __pos_x__set = false;
    private float __pos_y = (float)0;
    private bool __pos_y__set = false;
    private int __playStyle = 0;
    private bool __playStyle__set = false;
    private int __minTotalPower = 0;
    private bool __minTotalPower__set = false;
    private int __minLevel = 0;
    private bool __minLevel__set = false;
    private int __questGenre = 0;
    private bool __questGenre__set = false;
    private int __questId = 0;
    private bool __questId__set = false;
    private string __roomPassword;
    private bool __roomPassword__set = false;
    private int __instantlyFlag = 0;
    private bool __instantlyFlag__set = false;
    private int __guestTotalPower = 0;
    private bool __guestTotalPower__set = false;
    private int __guestLevel = 0;
    private bool __guestLevel__set = false;
    private SimJsonQuestRoomList __jsonResult;
    private SysCommandRequest request_;

    public SimSeqHttpRequestQuestRoomList(){
    }
    
    public float pos_x{
        get{ return __pos_x; }
        set{ __pos_x = value; __pos_x__set = true; }
    }
    
    public float pos_y{
        get{ return __pos_y; }
        set{ __pos_y = value; __pos_y__set = true; }
    }
    
    public int playStyle{
        get{ return __playStyle; }
        set{ __playStyle = value; __playStyle__set = true; }
    }
    
    public int minTotalPower{
        get{ return __minTotalPower; }
        set{ __minTotalPower = value; __minTotalPower__set = true; }
    }
    
    public int minLevel{
        get{ return __minLevel; }
        set{ __minLevel = value; __minLevel__set = true; }
    }
    
    public int questGenre{
        get{ return __questGenre; }
        set{ __questGenre = value; __questGenre__set = true; }
    }
    
    public int questId{
        get{ return __questId; }
        set{ __questId = value; __questId__set = true; }
    }
    
    public string roomPassword{
        get{ return __roomPassword; }
        set{ __roomPassword = value; __roomPassword__set = true; }
    }
    
    public int instantlyFlag{
        get{ return __instantlyFlag; }
        set{ __instantlyFlag = value; __instantlyFlag__set = true; }
    }
    
    public int guestTotalPower{
        get{ return __guestTotalPower; }
        set{ __guestTotalPower = value; __guestTotalPower__set = true; }
    }
    
    public int guestLevel{
        get{ return __guestLevel; }
        set{ __guestLevel = value; __guestLevel__set = true; }
    }
    
    /// <summary>
    /// Null until Deserialize, or phase 1 of cmdDummyServer, stores a result.
    /// </summary>
    public SimJsonQuestRoomList jsonResult {
        get {
            return __jsonResult;
        }
    }
    
    protected override string url {
        get {
            return "/socialsv/game/quest/QuestRoomList.do";
        }
    }
    
    /// <summary>
    /// Fields are added in declaration order and only when their flag is set. For example, after
    /// setting only questId = 7 and minLevel = 10, the request gets minLevel=10 then questId=7, and
    /// pos_x, pos_y and the rest are left out.
    /// </summary>
    protected override void setupField_( SysHttpRequest httpRequest ){
        if(__pos_x__set){
            // The float is formatted with the invariant culture, so it does not depend on the
            // current culture's number format.
            httpRequest.AddField("pos_x", __pos_x.ToString(CultureInfo.InvariantCulture));
        }
        if(__pos_y__set){
            httpRequest.AddField("pos_y", __pos_y.ToString(CultureInfo.InvariantCulture));
        }
        if(__playStyle__set){
            httpRequest.AddField("playStyle", __playStyle.ToString());
        }
        if(__minTotalPower__set){
            httpRequest.AddField("minTotalPower", __minTotalPower.ToString());
        }
        if(__minLevel__set){
            httpRequest.AddField("minLevel", __minLevel.ToString());
        }
        if(__questGenre__set){
            httpRequest.AddField("questGenre", __questGenre.ToString());
        }
        if(__questId__set){
            httpRequest.AddField("questId", __questId.ToString());
        }
        if(__roomPassword__set){
            httpRequest.AddField("roomPassword", __roomPassword.ToString());
        }
        if(__instantlyFlag__set){
            httpRequest.AddField("instantlyFlag", __instantlyFlag.ToString());
        }
        if(__guestTotalPower__set){
            httpRequest.AddField("guestTotalPower", __guestTotalPower.ToString());
        }
        if(__guestLevel__set){
            httpRequest.AddField("guestLevel", __guestLevel.ToString());
        }
    }
    /// <summary>
    /// client_wait is looked up with Find before the full mapping and copied into a static on
    /// SimSeqHttpRequestManager, so it reaches the manager even though SimJsonQuestRoomList has no
    /// such field. When the key is absent, the static keeps its previous value.
    /// </summary>
    protected override object Deserialize( string __jsonText ){
            SysJsonData __jsonData = SysJsonData.CreateFromJsonText( __jsonText );
            var __node = __jsonData.Find("client_wait");
            if (__node != null) {
                SimSeqHttpRequestManager.client_wait = __node.intValue;
            }
            __jsonResult = SimJsonQuestRoomListSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
    }
    
    /// <summary>
    /// In phase 0 it creates the dummy server, passes it through setupDummyServer_ to WaitSequence
    /// and advances phase. The next call, in phase 1, takes lastRequest.result as the answer and
    /// completes with Done. Any other phase value does nothing.
    /// </summary>
    protected override void cmdDummyServer(){
        switch( phase ){
        case 0:
            WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestRoomList(this) ) );
            ++phase;
            break;
        case 1:
            // The as cast yields null when the result is not a SimJsonQuestRoomList; the getters
            // then report -1 for the code and status and an empty message.
            __jsonResult = lastRequest.result as SimJsonQuestRoomList;
            Done( __jsonResult );
            break;
        }
    }
    
    /// <summary>
    /// -1 marks that no result has been stored yet; otherwise res comes from the reply.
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
