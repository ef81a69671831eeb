/*
 * cmdEntry ends the sequence by passing a newly constructed SimJsonShopBuy to Done, and the
 * constructor keeps the request in request_.
 */
namespace Simulation {
public class SimSeqDummyServerShopBuy : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestShopBuy request_;

    public SimSeqDummyServerShopBuy(SimSeqHttpRequestShopBuy request)
    {
        request_ = request;
    }

    protected override void cmdEntry()
    {
		var response = new SimJsonShopBuy();
		
		Done(response);		
    }
}
} // Simulation
