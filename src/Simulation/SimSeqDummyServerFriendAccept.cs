/*
 * Answers a friend-accept request in simulation by passing a default SimJsonFriendAccept, with res
 * and stat 0, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFriendAccept : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFriendAccept request_;
		public SimSeqDummyServerFriendAccept(SimSeqHttpRequestFriendAccept request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFriendAccept json = new SimJsonFriendAccept();
			Done(json);
		}
	}
}
