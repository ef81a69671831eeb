/*
 * Stands in for the server on NearFriendRequestRemove. cmdEntry passes a default
 * SimJsonNearFriendRequestRemove to Done, so res and stat are 0 and msg is empty.
 */
using UnityEngine;

using Simulation;

namespace Simulation
{
public class SimSeqDummyServerNearFriendRequestRemove : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestNearFriendRequestRemove request_;

	public SimSeqDummyServerNearFriendRequestRemove(SimSeqHttpRequestNearFriendRequestRemove request)
	{
		request_ = request;
	}
	protected override void cmdEntry() {
		SimJsonNearFriendRequestRemove jsonResult = new SimJsonNearFriendRequestRemove();

		Done(jsonResult);
	}//	protected override void cmdEntry()
}//class SimSeqDummyServerNearFriendRequestRemove

}// namespace Simulation
