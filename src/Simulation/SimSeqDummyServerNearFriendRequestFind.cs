/*
 * Stands in for the server on NearFriendRequestFind. cmdEntry passes a default
 * SimJsonNearFriendRequestFind to Done: res, stat and found are 0, msg is empty, and user_list is
 * empty.
 */
using UnityEngine;

using Simulation;

namespace Simulation
{
public class SimSeqDummyServerNearFriendRequestFind : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestNearFriendRequestFind request_;

	public SimSeqDummyServerNearFriendRequestFind(SimSeqHttpRequestNearFriendRequestFind request)
	{
		request_ = request;
	}
	protected override void cmdEntry() {
		SimJsonNearFriendRequestFind jsonResult = new SimJsonNearFriendRequestFind();

		Done(jsonResult);
	}//	protected override void cmdEntry()
}//class SimSeqDummyServerNearFriendRequestFind

}// namespace Simulation
