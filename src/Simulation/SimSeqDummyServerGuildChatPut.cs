/*
 * Fake server step for a guild chat post. It completes with a fresh result: res 0, empty msg, stat
 * 0.
 */
using Simulation;

namespace Simulation
{
public class SimSeqDummyServerGuildChatPut : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestGuildChatPut request_;

	public SimSeqDummyServerGuildChatPut( SimSeqHttpRequestGuildChatPut request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		SimJsonGuildChatPut t = new SimJsonGuildChatPut(); // 返却用

		Done( t );
	}
}
}
