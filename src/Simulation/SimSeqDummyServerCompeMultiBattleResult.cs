/*
 * Dummy server step for the multi-battle result request: cmdEntry completes at once with a
 * default-constructed SimJsonCompeMultiBattleResult, whose nested results are fresh objects and
 * whose res is 0.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeMultiBattleResult : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeMultiBattleResult		request_;

		public SimSeqDummyServerCompeMultiBattleResult( SimSeqHttpRequestCompeMultiBattleResult request )
		{
			request_ = request;
		}

		protected override void cmdEntry( )
		{
			SimJsonCompeMultiBattleResult retVal_ = new SimJsonCompeMultiBattleResult( );


			Done( retVal_ );
		}
	}
}
