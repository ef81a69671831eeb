/*
 * Stands in for the server when the solo battle result request is simulated: cmdEntry finishes
 * immediately with a default-constructed SimJsonCompeSoloBattleResult passed to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeSoloBattleResult : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeSoloBattleResult request_;

		public SimSeqDummyServerCompeSoloBattleResult(SimSeqHttpRequestCompeSoloBattleResult request)
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCompeSoloBattleResult __result = new SimJsonCompeSoloBattleResult();
			Done(__result);
		}
	}	// class SimSeqDummyServerCompeSoloBattleResult

}	// namespace Simulation
