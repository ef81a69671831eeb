/*
 * Answers a guild offer locally: cmdEntry hands Done a fresh SimJsonGuildOffer with res and stat 0
 * and an empty msg.
 */
namespace Simulation
{
	public class SimSeqDummyServerGuildOffer : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestGuildOffer request_;
		
		public SimSeqDummyServerGuildOffer(SimSeqHttpRequestGuildOffer request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonGuildOffer result_ = new SimJsonGuildOffer();
			
			Done(result_);
		}
	}
}
