using UnityEngine;
using System;

namespace Simulation {
	using Object = System.Object;

public class SimSeqDummyServerAtomReward : DRAROTEC.SimSeqHttpDummyServerBase
{
	SimSeqHttpRequestAtomReward request_;
	public SimSeqDummyServerAtomReward(SimSeqHttpRequestAtomReward request)
	{
		request_ = request;
	}

	override protected void cmdEntry()
	{
		// Responds immediately with all-default values, prizepack_id 0 and empty messages.
		var __jsonResult = new SimJsonAtomReward();
		{
			Done(__jsonResult);
		}
	}
}
}
