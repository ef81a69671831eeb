/*
 * Answers a CheckFbUserIdInGame request locally: cmdEntry completes at once with a new response,
 * so its numbers are zero and its strings empty.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqDummyServerCheckFbUserIdInGame : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestCheckFbUserIdInGame request_;

		public SimSeqDummyServerCheckFbUserIdInGame( SimSeqHttpRequestCheckFbUserIdInGame request )
		{
			request_ = request;
		}

		protected override void cmdEntry()
		{
			SimJsonCheckFbUserIdInGame response = new SimJsonCheckFbUserIdInGame();
			Done( response );
		}
	}
}
