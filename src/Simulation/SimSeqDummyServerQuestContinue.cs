/*
 * Answers a quest-continue request locally by finishing at once with a default reply: res and stat
 * 0, msg empty.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerQuestContinue : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestQuestContinue request_;
		
		public SimSeqDummyServerQuestContinue(SimSeqHttpRequestQuestContinue request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonQuestContinue __result = new SimJsonQuestContinue();
			
			Done(__result);
		}
	}
}
