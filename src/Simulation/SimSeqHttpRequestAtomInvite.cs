using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation {
	using Object = System.Object;

public class SimSeqHttpRequestAtomInvite : SimSeqHttpRequestBase
{

	private string __campaign_id = default(string);
	/// <summary>
	/// Set by the property setter, so an explicitly assigned default such as platform = 0 is still
	/// sent as "0".
	/// </summary>
	private bool __campaign_id__set = false;
	private int __platform = default(int);
	private bool __platform__set = false;
	private SimJsonAtomInvite __jsonResult = null;
	SysCommandRequest request_;
	public string campaign_id { set { __campaign_id = value; __campaign_id__set = true; } get { return __campaign_id; } }
	public int platform { set { __platform = value; __platform__set = true; } get { return __platform; } }
	public SimJsonAtomInvite jsonResult { get { return __jsonResult; } }
	override protected string url { get { return "/socialsv/atom/AtomInvite.do"; } }

	override protected void setupField_(SysHttpRequest httpRequest)
	{
		if(__campaign_id__set)
			httpRequest.AddField("campaign_id", __campaign_id.ToString());
		if(__platform__set)
			httpRequest.AddField("platform", __platform.ToString());

	}
	override protected object Deserialize(string __jsonText)
	{
		var __jsonRoot = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

		var requestIntervalData = __jsonRoot.Find("client_wait");
		if(requestIntervalData != null) {
			// Any reply that carries client_wait updates the shared wait value, regardless of the
			// result code.
			SimSeqHttpRequestManager.client_wait = requestIntervalData.intValue;
		}

		__jsonResult = SimJsonAtomInviteSerializer.DeserializeJsonData(__jsonRoot);
		return __jsonResult;
	}
	override protected void cmdDummyServer() {
		switch(phase) {
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerAtomInvite(this)));
			++phase;
			break;
		case 1:
			__jsonResult = lastRequest.result as SimJsonAtomInvite;
			Done(__jsonResult);
			break;
		}
	}


	override protected int GetResCode()
	{
		// Before any reply has been parsed, the result code and status are -1 and the message is
		// empty.
		if(__jsonResult == null)
			return -1;
		return __jsonResult.res;
	}

	override protected string GetErrorMessage()
	{
		if(__jsonResult == null)
			return string.Empty;
		return __jsonResult.msg;
	}
	override protected int GetResStatus()
	{
		if(__jsonResult == null)
			return -1;
		return __jsonResult.stat;
	}
}
}
