/*
 * cmdEntry ends the sequence by passing a newly constructed SimJsonShopView to Done, and the
 * constructor keeps the request in request_.
 */
namespace Simulation {
public class SimSeqDummyServerShopView : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestShopView request_;

    public SimSeqDummyServerShopView(SimSeqHttpRequestShopView request)
    {
        request_ = request;
    }

    protected override void cmdEntry()
    {
		var response = new SimJsonShopView();
		
		Done(response);		
    }
}
} // Simulation
