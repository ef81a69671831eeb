/*
 * Answers the solo battle parameter request locally: cmdEntry builds a new, default-valued
 * SimJsonComSoloBattleParameter and passes it to Done.
 */
namespace Simulation
{
	public class SimSeqDummyServerComSoloBattleParameter : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestComSoloBattleParameter request_;
	
		public SimSeqDummyServerComSoloBattleParameter (SimSeqHttpRequestComSoloBattleParameter request)
		{
			request_ = request;
		}
	
		protected override void cmdEntry ()
		{
			SimJsonComSoloBattleParameter __jsonResult = new SimJsonComSoloBattleParameter ();
			Done (__jsonResult);
		}
	}
}
