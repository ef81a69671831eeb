/*
 * Answers a level-up request locally: cmdEntry hands Done a new SimJsonGuildLevelUp whose res and
 * stat are 0 and msg empty.
 */
namespace Simulation
{
	public class SimSeqDummyServerGuildLevelUp : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestGuildLevelUp request_;
		
		public SimSeqDummyServerGuildLevelUp(SimSeqHttpRequestGuildLevelUp request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonGuildLevelUp result_ = new SimJsonGuildLevelUp();
			
			Done(result_);
		}
	}
}
