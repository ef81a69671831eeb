/*
 * Describes the competition solo battle parameter HTTP request: its URL, its three optional form
 * fields, and how the reply becomes a SimJsonCompeSoloBattleParameter. Each parameter property
 * records that it was set, and setupField_ sends only those. Deserialize parses the reply and
 * stores it, and the res, msg and stat getters read that stored object. cmdDummyServer offers a
 * two-phase path that takes its result from SimSeqDummyServerCompeSoloBattleParameter instead of a
 * server.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeSoloBattleParameter : SimSeqHttpRequestBase
	{
		private Int32	__questId;			// HTTP パラメータ
		/// <summary>
		/// The flag, not the value, decides whether a field is sent: an explicit 0 is sent as "0",
		/// while a never-assigned parameter is left out.
		/// </summary>
		private bool	__questId__set;
		private Int32	__helperUserId;			// HTTP パラメータ
		private bool	__helperUserId__set;
		private Int32	__deckNo;			// HTTP パラメータ
		private bool	__deckNo__set;

		private SimJsonCompeSoloBattleParameter		__jsonResult;
		public int questId
		{
			set
			{
				__questId = value;
				__questId__set = true;
			}
			get
			{
				return __questId;
			}
		}
		public int helperUserId
		{
			set
			{
				__helperUserId = value;
				__helperUserId__set = true;
			}
			get
			{
				return __helperUserId;
			}
		}
		public int deckNo
		{
			set
			{
				__deckNo = value;
				__deckNo__set = true;
			}
			get
			{
				return __deckNo;
			}
		}
		public SimJsonCompeSoloBattleParameter jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		private SysCommandRequest	request_;

		public SimSeqHttpRequestCompeSoloBattleParameter()
		{
		}
		protected override string url {
			get {
				return "/socialsv/game/compe/CompeSoloBattleParameter.do";
			}
		}
		protected override void setupField_(SysHttpRequest httpRequest)
		{
			if(__questId__set) { httpRequest.AddField("questId", __questId.ToString()); }
			if(__helperUserId__set) { httpRequest.AddField("helperUserId", __helperUserId.ToString()); }
			if(__deckNo__set) { httpRequest.AddField("deckNo", __deckNo.ToString()); }
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			// client_wait is optional; when present, its value goes into the static
			// SimSeqHttpRequestManager.client_wait, shared by all requests, before the rest of the
			// reply is deserialized.
			SysJsonData client_wait = jsonData.Find("client_wait");
			if(client_wait != null) {
				SimSeqHttpRequestManager.client_wait = client_wait.intValue;
			}
			__jsonResult = SimJsonCompeSoloBattleParameterSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			// Phase 0 starts the dummy server and waits on it; the following call, in phase 1,
			// reads its result.
			switch(phase) {
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerCompeSoloBattleParameter(this)));
					++phase;
					break;
				case 1:
					// The as cast yields null if the result is of another type, and the getters
					// below then report -1 and an empty message.
					__jsonResult = lastRequest.result as SimJsonCompeSoloBattleParameter;	// コマンド終了待ち
					Done(__jsonResult);
					break;
			}
		}
		protected override int GetResCode()
		{
			// -1 marks that no parsed result exists yet, for example before any reply or after a
			// failed cast.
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
	}	// class SimSeqHttpRequestCompeSoloBattleParameter

}	// namespace Simulation
