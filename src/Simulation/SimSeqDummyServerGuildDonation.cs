/*
 * Fake server step for a guild donation. It returns a new result whose res and stat are 0 and msg
 * empty.
 */
using Simulation;

namespace Simulation
{
public class SimSeqDummyServerGuildDonation : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestGuildDonation request_;

	public SimSeqDummyServerGuildDonation( SimSeqHttpRequestGuildDonation request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonGuildDonation t = new SimJsonGuildDonation(); // 返却用

		Done( t );
	}
}
}
