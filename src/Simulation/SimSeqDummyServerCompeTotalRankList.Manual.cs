/*
 * Simulates the total ranking reply: cmdEntry finishes immediately with a default-constructed
 * SimJsonCompeTotalRankList, whose lists are empty.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeTotalRankList : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeTotalRankList request_;

		public SimSeqDummyServerCompeTotalRankList(SimSeqHttpRequestCompeTotalRankList request)
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCompeTotalRankList __result = new SimJsonCompeTotalRankList();
			Done(__result);
		}
	}	// class SimSeqDummyServerCompeTotalRankList

}	// namespace Simulation
