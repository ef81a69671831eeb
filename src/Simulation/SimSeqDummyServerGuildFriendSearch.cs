/*
 * Answers a friend search locally: cmdEntry passes Done a default SimJsonGuildFriendSearch, with
 * res and stat 0, msg empty and no members.
 */
namespace Simulation
{
	public class SimSeqDummyServerGuildFriendSearch : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestGuildFriendSearch request_;
		
		public SimSeqDummyServerGuildFriendSearch(SimSeqHttpRequestGuildFriendSearch request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonGuildFriendSearch result_ = new SimJsonGuildFriendSearch();
			
			Done(result_);
		}
	}
}
