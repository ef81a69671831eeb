/*
 * Replies to the ranking solo battle result request with a default-built result: res and stat are
 * 0, msg is empty, and the nested results are fresh objects.
 */
namespace Simulation {

// SimSeqDummyServerResultRankingSoloBattle

public class SimSeqDummyServerResultRankingSoloBattle : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestResultRankingSoloBattle request_;

	public SimSeqDummyServerResultRankingSoloBattle(SimSeqHttpRequestResultRankingSoloBattle request)
	{
        this.request_ = request;
	}

    protected override void cmdEntry()
    {
        var template = new SimJsonResultRankingSoloBattle();
        Done(template);
    }
}

}
