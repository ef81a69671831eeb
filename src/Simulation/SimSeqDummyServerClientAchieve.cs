/*
 * Answers a ClientAchieve request locally: cmdEntry completes immediately with a new
 * SimJsonClientAchieve, res and stat zero, msg empty.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqDummyServerClientAchieve : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestClientAchieve request_;

		public SimSeqDummyServerClientAchieve( SimSeqHttpRequestClientAchieve request )
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonClientAchieve response = new SimJsonClientAchieve();
			Done( response );
		}
	}
}
