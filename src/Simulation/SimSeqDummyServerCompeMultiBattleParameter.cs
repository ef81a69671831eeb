/*
 * Dummy server step for the multi-battle parameter request: cmdEntry completes at once with a
 * default-constructed SimJsonCompeMultiBattleParameter, whose arrays are empty and whose res is 0.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeMultiBattleParameter : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeMultiBattleParameter		request_;

		public SimSeqDummyServerCompeMultiBattleParameter( SimSeqHttpRequestCompeMultiBattleParameter request )
		{
			request_ = request;
		}

		protected override void cmdEntry( )
		{
			SimJsonCompeMultiBattleParameter retVal_ = new SimJsonCompeMultiBattleParameter( );


			Done( retVal_ );
		}
	}
}
