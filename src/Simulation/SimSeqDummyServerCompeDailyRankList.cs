/*
 * Answers the daily ranking request locally: cmdEntry hands Done a new SimJsonCompeDailyRankList
 * with zero counters, an empty message and empty lists.
 */
namespace Simulation
{
	public class SimSeqDummyServerCompeDailyRankList : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeDailyRankList request_;
	
		public SimSeqDummyServerCompeDailyRankList (SimSeqHttpRequestCompeDailyRankList request)
		{
			request_ = request;
		}
	
		protected override void cmdEntry ()
		{
			SimJsonCompeDailyRankList __jsonResult = new SimJsonCompeDailyRankList ();
			Done (__jsonResult);
		}
	}
}
