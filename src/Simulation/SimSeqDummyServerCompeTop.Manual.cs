/*
 * Simulates the competition top reply: cmdEntry finishes at once with a default-constructed
 * SimJsonCompeTop passed to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerCompeTop : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCompeTop request_;

		public SimSeqDummyServerCompeTop(SimSeqHttpRequestCompeTop request)
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCompeTop __result = new SimJsonCompeTop();
			Done(__result);
		}
	}	// class SimSeqDummyServerCompeTop

}	// namespace Simulation
