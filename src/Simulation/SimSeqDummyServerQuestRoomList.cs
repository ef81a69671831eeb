/*
 * Answers the room list request locally: cmdEntry passes a new SimJsonQuestRoomList, with res and
 * stat 0, an empty msg and no rooms, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqDummyServerQuestRoomList
    : SimSeqHttpDummyServerBase {
    private SimSeqHttpRequestQuestRoomList request_;

    public SimSeqDummyServerQuestRoomList( SimSeqHttpRequestQuestRoomList request ){
        request_ = request;
    }

    protected override void cmdEntry(){
        var __json = new SimJsonQuestRoomList();
        Done( __json );
    }
}
}
