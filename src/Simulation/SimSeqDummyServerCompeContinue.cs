/*
 * Answers the continue request locally: cmdEntry hands Done a newly constructed
 * SimJsonCompeContinue, so res and stat are 0 and msg is empty.
 */
namespace Simulation
{
	public class SimSeqDummyServerCompeContinue : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeContinue request_;
	
		public SimSeqDummyServerCompeContinue (SimSeqHttpRequestCompeContinue request)
		{
			request_ = request;
		}
	
		protected override void cmdEntry ()
		{
			SimJsonCompeContinue __jsonResult = new SimJsonCompeContinue ();
			Done (__jsonResult);
		}
	}
}
