/*
 * Answers a member list request locally: cmdEntry completes with a default SimJsonGuildMemberList,
 * res and stat 0 and an empty member array.
 */
namespace Simulation
{
	public class SimSeqDummyServerGuildMemberList : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestGuildMemberList request_;
		
		public SimSeqDummyServerGuildMemberList(SimSeqHttpRequestGuildMemberList request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonGuildMemberList result_ = new SimJsonGuildMemberList();
			
			Done(result_);
		}
	}
}
