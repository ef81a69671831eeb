using UnityEngine;
using System;

namespace Simulation {
	using Object = System.Object;

public class SimSeqDummyServerAtomInvite : DRAROTEC.SimSeqHttpDummyServerBase
{
	SimSeqHttpRequestAtomInvite request_;
	public SimSeqDummyServerAtomInvite(SimSeqHttpRequestAtomInvite request)
	{
		request_ = request;
	}

	override protected void cmdEntry()
	{
		// Returns an all-default result with res 0 and empty strings.
		var __jsonResult = new SimJsonAtomInvite();

		{
			Done(__jsonResult);
		}
	}
}
}
