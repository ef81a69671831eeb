/*
 * Fake server step for guild creation. It answers with a default result in which res, msg and stat
 * are unset.
 */
using Simulation;

namespace Simulation
{
public class SimSeqDummyServerGuildCreate : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestGuildCreate request_;

	public SimSeqDummyServerGuildCreate( SimSeqHttpRequestGuildCreate request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonGuildCreate t = new SimJsonGuildCreate(); // 返却用
		Done( t );
	}
}
}
