/*
 * Answers a mission reward request locally: on entry it completes at once with a new
 * SimJsonMissionRewardGet left at its constructed defaults.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	public class SimSeqDummyServerMissionRewardGet : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestMissionRewardGet request_ = null;

		public SimSeqDummyServerMissionRewardGet(SimSeqHttpRequestMissionRewardGet request) {
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonMissionRewardGet jsonResult = new SimJsonMissionRewardGet();
			Done(jsonResult);
		}
	}
}
