/*
 * cmdEntry ends the sequence by passing a newly constructed SimJsonScenario to Done, and the
 * constructor keeps the request in request_.
 */
namespace Simulation {
public class SimSeqDummyServerScenario : DRAROTEC.SimSeqHttpDummyServerBase
{
    private SimSeqHttpRequestScenario request_;

    public SimSeqDummyServerScenario(SimSeqHttpRequestScenario request)
    {
        request_ = request;
    }

    protected override void cmdEntry()
    {
		var response = new SimJsonScenario();
		
		Done(response);		
    }
}
} // Simulation
