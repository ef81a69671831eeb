/*
 * Dummy server step for the multi-battle start request: cmdEntry completes at once with a
 * default-constructed SimJsonCompeMultiBattleStart, with an empty msHost and port 0.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeMultiBattleStart : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeMultiBattleStart		request_;

		public SimSeqDummyServerCompeMultiBattleStart( SimSeqHttpRequestCompeMultiBattleStart request )
		{
			request_ = request;
		}

		protected override void cmdEntry( )
		{
			SimJsonCompeMultiBattleStart retVal_ = new SimJsonCompeMultiBattleStart( );


			Done( retVal_ );
		}
	}
}
