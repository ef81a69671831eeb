/*
 * Fake server step for guild deny. It finishes with a default result: res 0, msg empty, stat 0.
 */
using Simulation;

namespace Simulation
{
public class SimSeqDummyServerGuildDeny : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestGuildDeny request_;

	public SimSeqDummyServerGuildDeny( SimSeqHttpRequestGuildDeny request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonGuildDeny t = new SimJsonGuildDeny(); // 返却用
		Done( t );
	}
}
}
