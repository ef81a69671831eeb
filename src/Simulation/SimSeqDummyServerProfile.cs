using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerProfile : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestProfile request_;
		
		public SimSeqDummyServerProfile(SimSeqHttpRequestProfile request)
		{
			request_ = request;
		}
		
		protected override void cmdEntry()
		{
			// Answers with a default profile: res, stat and all numbers are 0, the strings are null
			// and the title and title list are empty.
			SimJsonProfile __result = new SimJsonProfile();
			
			Done(__result);
		}
	}
}
