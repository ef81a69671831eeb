/*
 * Answers a CheckFbUserId request locally: cmdEntry completes immediately with a new
 * SimJsonCheckFbUserId, zero numbers and empty strings.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqDummyServerCheckFbUserId : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCheckFbUserId request_;

		public SimSeqDummyServerCheckFbUserId( SimSeqHttpRequestCheckFbUserId request )
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCheckFbUserId response = new SimJsonCheckFbUserId();
			Done( response );
		}
	}
}
