/*
 * cmdEntry passes a freshly constructed SimJsonQuestSoloBattleParameter to Done; since nothing is
 * set here, its contents are that type's own defaults.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimSeqDummyServerQuestSoloBattleParameter
    : SimSeqHttpDummyServerBase {
    private SimSeqHttpRequestQuestSoloBattleParameter request_;

    public SimSeqDummyServerQuestSoloBattleParameter( SimSeqHttpRequestQuestSoloBattleParameter request ){
        request_ = request;
    }

    protected override void cmdEntry(){
        var __json = new SimJsonQuestSoloBattleParameter();
        Done( __json );
    }
}
}
