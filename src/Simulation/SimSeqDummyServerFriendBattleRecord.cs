/*
 * Answers a friend battle record request in simulation by passing a default
 * SimJsonFriendBattleRecord, with an empty user_list, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFriendBattleRecord : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFriendBattleRecord request_;
		public SimSeqDummyServerFriendBattleRecord(SimSeqHttpRequestFriendBattleRecord request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFriendBattleRecord json = new SimJsonFriendBattleRecord();
			Done(json);
		}
	}
}
