/*
 * Replies to the ranking multi battle result request with a default-built result: res and stat are
 * 0, msg is empty, and the nested results are fresh objects.
 */
namespace Simulation {

// SimSeqDummyServerResultRankingMultiBattle

public class SimSeqDummyServerResultRankingMultiBattle : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestResultRankingMultiBattle request_;

	public SimSeqDummyServerResultRankingMultiBattle(SimSeqHttpRequestResultRankingMultiBattle request)
	{
        this.request_ = request;
	}

    protected override void cmdEntry()
    {
        var template = new SimJsonResultRankingMultiBattle();
        Done(template);
    }
}

}
