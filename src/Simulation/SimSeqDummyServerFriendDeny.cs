/*
 * Answers a friend-deny request in simulation by passing a default SimJsonFriendDeny, with res and
 * stat 0, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFriendDeny : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFriendDeny request_;
		public SimSeqDummyServerFriendDeny(SimSeqHttpRequestFriendDeny request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFriendDeny json = new SimJsonFriendDeny();
			Done(json);
		}
	}
}
