/*
 * Answers the scenario read request locally: cmdEntry passes a new SimJsonQuestScenarioRead,
 * holding res and stat 0 and an empty msg, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqDummyServerQuestScenarioRead
    : SimSeqHttpDummyServerBase {
    private SimSeqHttpRequestQuestScenarioRead request_;

    public SimSeqDummyServerQuestScenarioRead( SimSeqHttpRequestQuestScenarioRead request ){
        request_ = request;
    }

    protected override void cmdEntry(){
        var __json = new SimJsonQuestScenarioRead();
        Done( __json );
    }
}
}
