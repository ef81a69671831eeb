/*
 * Answers an expulsion request locally: cmdEntry builds a default SimJsonGuildExpulsion, res and
 * stat 0 and msg empty, and passes it to Done.
 */
namespace Simulation
{
	public class SimSeqDummyServerGuildExpulsion : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestGuildExpulsion request_;
		
		public SimSeqDummyServerGuildExpulsion(SimSeqHttpRequestGuildExpulsion request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			SimJsonGuildExpulsion result_ = new SimJsonGuildExpulsion();
			
			Done(result_);
		}
	}
}
