/*
 * Describes the competition total ranking HTTP request, which sends no form fields. Deserialize
 * copies any client_wait into the static SimSeqHttpRequestManager.client_wait and then parses the
 * reply into a SimJsonCompeTotalRankList that the res, msg and stat getters read. cmdDummyServer
 * takes its result from SimSeqDummyServerCompeTotalRankList in two phases.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeTotalRankList : SimSeqHttpRequestBase
	{
		private SimJsonCompeTotalRankList		__jsonResult;
		public SimJsonCompeTotalRankList jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		private SysCommandRequest	request_;

		public SimSeqHttpRequestCompeTotalRankList()
		{
		}
		protected override string url {
			get {
				return "/socialsv/game/compe/CompeTotalRankList.do";
			}
		}
		/// <summary>
		/// No parameters exist for this request, so nothing is added to the HTTP request.
		/// </summary>
		protected override void setupField_(SysHttpRequest httpRequest)
		{
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData client_wait = jsonData.Find("client_wait");
			// The value is stored globally and affects every request that reads
			// SimSeqHttpRequestManager.client_wait.
			if(client_wait != null) {
				SimSeqHttpRequestManager.client_wait = client_wait.intValue;
			}
			__jsonResult = SimJsonCompeTotalRankListSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			switch(phase) {
				case 0:
					// Phase 0 starts the dummy server and waits on it, and phase 1 then reads its
					// result.
					WaitSequence(setupDummyServer_(new SimSeqDummyServerCompeTotalRankList(this)));
					++phase;
					break;
				case 1:
					__jsonResult = lastRequest.result as SimJsonCompeTotalRankList;	// コマンド終了待ち
					Done(__jsonResult);
					break;
			}
		}
		protected override int GetResCode()
		{
			// Until a reply is stored, or after a failed cast, code and status return -1.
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
	}	// class SimSeqHttpRequestCompeTotalRankList

}	// namespace Simulation
