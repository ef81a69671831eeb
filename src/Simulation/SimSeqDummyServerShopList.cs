/*
 * cmdEntry ends the sequence by passing a newly constructed SimJsonShopList to Done, and the
 * constructor keeps the request in request_.
 */
namespace Simulation {
public class SimSeqDummyServerShopList : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestShopList request_;

    public SimSeqDummyServerShopList(SimSeqHttpRequestShopList request)
    {
        request_ = request;
    }

    protected override void cmdEntry()
    {
		var response = new SimJsonShopList();
		
		Done(response);		
    }
}
} // Simulation
