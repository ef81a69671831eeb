/*
 * Answers a friend-favorite request in simulation by passing a new, default SimJsonFriendFavorite,
 * with res and stat 0, to Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerFriendFavorite : SimSeqHttpDummyServerBase {
		SimSeqHttpRequestFriendFavorite request_;
		public SimSeqDummyServerFriendFavorite(SimSeqHttpRequestFriendFavorite request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonFriendFavorite json = new SimJsonFriendFavorite();
			Done(json);
		}
	}
}
