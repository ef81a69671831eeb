/*
 * Describes the competition top HTTP request, which sends no form fields. Deserialize parses the
 * reply into a SimJsonCompeTop, after copying any client_wait into the shared request manager, and
 * the res, msg and stat getters read that object. cmdDummyServer takes the result from
 * SimSeqDummyServerCompeTop in two phases instead.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeTop : SimSeqHttpRequestBase
	{
		private SimJsonCompeTop		__jsonResult;
		public SimJsonCompeTop jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		private SysCommandRequest	request_;

		public SimSeqHttpRequestCompeTop()
		{
		}
		protected override string url {
			get {
				return "/socialsv/game/compe/CompeTop.do";
			}
		}
		/// <summary>
		/// The request carries no parameters, so no fields are added.
		/// </summary>
		protected override void setupField_(SysHttpRequest httpRequest)
		{
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData client_wait = jsonData.Find("client_wait");
			// When present, client_wait overwrites the static value shared by all requests.
			if(client_wait != null) {
				SimSeqHttpRequestManager.client_wait = client_wait.intValue;
			}
			__jsonResult = SimJsonCompeTopSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			switch(phase) {
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerCompeTop(this)));
					++phase;
					break;
				case 1:
					// The as cast leaves null if the result has another type, so the getters
					// report -1.
					__jsonResult = lastRequest.result as SimJsonCompeTop;	// コマンド終了待ち
					Done(__jsonResult);
					break;
			}
		}
		protected override int GetResCode()
		{
			// -1 means no parsed reply is held yet.
			if(__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.res;
		}
		protected override string GetErrorMessage()
		{
			if(__jsonResult == null)
			{
				return System.String.Empty;
			}
			return __jsonResult.msg;
		}
		protected override int GetResStatus()
		{
			if(__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.stat;
		}
	}	// class SimSeqHttpRequestCompeTop

}	// namespace Simulation
