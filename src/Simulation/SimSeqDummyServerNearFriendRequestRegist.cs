/*
 * Stands in for the server on NearFriendRequestRegist. cmdEntry passes a default
 * SimJsonNearFriendRequestRegist to Done, so res and stat are 0 and msg is empty.
 */
using UnityEngine;

using Simulation;

namespace Simulation
{
public class SimSeqDummyServerNearFriendRequestRegist : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestNearFriendRequestRegist request_;

	public SimSeqDummyServerNearFriendRequestRegist(SimSeqHttpRequestNearFriendRequestRegist request)
	{
		request_ = request;
	}
	protected override void cmdEntry() {
		SimJsonNearFriendRequestRegist jsonResult = new SimJsonNearFriendRequestRegist();

		Done(jsonResult);
	}//	protected override void cmdEntry()
}//class SimSeqDummyServerNearFriendRequestRegist

}// namespace Simulation
