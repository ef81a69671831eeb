/*
 * Stands in for the server when the solo battle parameter request is simulated: cmdEntry finishes
 * at once with a default-constructed SimJsonCompeSoloBattleParameter, which the request reads back
 * as its result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeSoloBattleParameter : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeSoloBattleParameter request_;

		public SimSeqDummyServerCompeSoloBattleParameter(SimSeqHttpRequestCompeSoloBattleParameter request)
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCompeSoloBattleParameter __result = new SimJsonCompeSoloBattleParameter();
			Done(__result);
		}
	}	// class SimSeqDummyServerCompeSoloBattleParameter

}	// namespace Simulation
