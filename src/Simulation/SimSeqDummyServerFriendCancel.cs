/*
 * Answers a friend-cancel request in simulation by passing a default SimJsonFriendCancel, with res
 * and stat 0, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFriendCancel : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFriendCancel request_;
		public SimSeqDummyServerFriendCancel(SimSeqHttpRequestFriendCancel request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFriendCancel json = new SimJsonFriendCancel();
			Done(json);
		}
	}
}
