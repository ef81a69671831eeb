/*
 * Stands in for the server on NearFriendRequestOffer. cmdEntry passes a default
 * SimJsonNearFriendRequestOffer to Done, so res, stat and offer_result are 0 and msg is empty.
 */
using UnityEngine;

using Simulation;

namespace Simulation
{
public class SimSeqDummyServerNearFriendRequestOffer : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestNearFriendRequestOffer request_;

	public SimSeqDummyServerNearFriendRequestOffer(SimSeqHttpRequestNearFriendRequestOffer request)
	{
		request_ = request;
	}
	protected override void cmdEntry() {
		SimJsonNearFriendRequestOffer jsonResult = new SimJsonNearFriendRequestOffer();

		Done(jsonResult);
	}//	protected override void cmdEntry()
}//class SimSeqDummyServerNearFriendRequestOffer

}// namespace Simulation
