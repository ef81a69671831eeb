/*
 * Describes the competition solo battle result HTTP request: its URL, the result, score and
 * clearTime form fields, and how the reply becomes a SimJsonCompeSoloBattleResult. Each property
 * setter raises a flag, and setupField_ sends only flagged fields. Deserialize stores the parsed
 * reply that the res, msg and stat getters read. cmdDummyServer offers a two-phase path that takes
 * its result from SimSeqDummyServerCompeSoloBattleResult.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeSoloBattleResult : SimSeqHttpRequestBase
	{
		private Int32	__result;			// HTTP パラメータ
		/// <summary>
		/// A field is sent only once its setter has run, so a score that was never assigned is
		/// omitted rather than sent as 0.
		/// </summary>
		private bool	__result__set;
		private Int32	__score;			// HTTP パラメータ
		private bool	__score__set;
		private Int32	__clearTime;			// HTTP パラメータ
		private bool	__clearTime__set;

		private SimJsonCompeSoloBattleResult		__jsonResult;
		public int result
		{
			set
			{
				__result = value;
				__result__set = true;
			}
			get
			{
				return __result;
			}
		}
		public int score
		{
			set
			{
				__score = value;
				__score__set = true;
			}
			get
			{
				return __score;
			}
		}
		public int clearTime
		{
			set
			{
				__clearTime = value;
				__clearTime__set = true;
			}
			get
			{
				return __clearTime;
			}
		}
		public SimJsonCompeSoloBattleResult jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		private SysCommandRequest	request_;

		public SimSeqHttpRequestCompeSoloBattleResult()
		{
		}
		protected override string url {
			get {
				return "/socialsv/game/compe/CompeSoloBattleResult.do";
			}
		}
		protected override void setupField_(SysHttpRequest httpRequest)
		{
			if(__result__set) { httpRequest.AddField("result", __result.ToString()); }
			if(__score__set) { httpRequest.AddField("score", __score.ToString()); }
			if(__clearTime__set) { httpRequest.AddField("clearTime", __clearTime.ToString()); }
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			// A client_wait value in the reply updates the static
			// SimSeqHttpRequestManager.client_wait, which every request shares.
			SysJsonData client_wait = jsonData.Find("client_wait");
			if(client_wait != null) {
				SimSeqHttpRequestManager.client_wait = client_wait.intValue;
			}
			__jsonResult = SimJsonCompeSoloBattleResultSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			// Phase 0 launches the dummy server and waits; phase 1 runs once it has finished and
			// takes its result.
			switch(phase) {
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerCompeSoloBattleResult(this)));
					++phase;
					break;
				case 1:
					// A result of another type gives null here, and the getters then fall back to
					// -1 and an empty string.
					__jsonResult = lastRequest.result as SimJsonCompeSoloBattleResult;	// コマンド終了待ち
					Done(__jsonResult);
					break;
			}
		}
		protected override int GetResCode()
		{
			// Before a reply is stored, the code and status read -1 and the message is empty.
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
	}	// class SimSeqHttpRequestCompeSoloBattleResult

}	// namespace Simulation
