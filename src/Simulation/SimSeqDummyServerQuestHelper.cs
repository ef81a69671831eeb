/*
 * Answers a quest-helper request locally by finishing at once: res and stat 0, empty msg, no
 * helpers.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerQuestHelper : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestQuestHelper request_;
		
		public SimSeqDummyServerQuestHelper(SimSeqHttpRequestQuestHelper request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonQuestHelper __result = new SimJsonQuestHelper();
			
			Done(__result);
		}
	}
}
