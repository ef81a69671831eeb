/*
 * Request for the solo battle parameter call. The caller sets questId, helperUserId and deckNo,
 * which setupField_ sends as form fields, and the reply text goes through Deserialize into
 * jsonResult. Without a real server, cmdDummyServer first starts the local responder and waits on
 * it, then takes its result. The three Get methods read jsonResult and fall back to -1 or an empty
 * string while it is null.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestComSoloBattleParameter : SimSeqHttpRequestBase
	{
		private int                                  __questId = 0;
		private int                                  __helperUserId = 0;
		private int                                  __deckNo = 0;
		private SimJsonComSoloBattleParameter        __jsonResult;
		private SysCommandRequest                    request_;
	
		public SimSeqHttpRequestComSoloBattleParameter ()
		{
		}

		public int questId
		{
			get{ return __questId; }
			set{ __questId = value; }
		}

		public int helperUserId
		{
			get{ return __helperUserId; }
			set{ __helperUserId = value; }
		}

		public int deckNo
		{
			get{ return __deckNo; }
			set{ __deckNo = value; }
		}

		public SimJsonComSoloBattleParameter jsonResult
		{
			get{ return __jsonResult;}
		}

		protected override string url
		{
			get{ return "/socialsv/game/compe/ComSoloBattleParameter.do"; }
		}
	
		protected override void setupField_ (SysHttpRequest httpRequest)
		{
			// Each int is sent as its decimal text, so deckNo 3 becomes "3"; the default of 0 is
			// sent for any property that was never set.
			httpRequest.AddField ("questId", __questId.ToString ());
			httpRequest.AddField ("helperUserId", __helperUserId.ToString ());
			httpRequest.AddField ("deckNo", __deckNo.ToString ());
		}
	
		protected override object Deserialize (string __jsonText)
		{
			__jsonResult = SimJsonComSoloBattleParameterSerializer.Deserialize (__jsonText);
			return __jsonResult;
		}
	
		protected override void cmdDummyServer ()
		{
			switch (phase)
			{
			case 0:
				// Phase 0 starts the responder and waits on it; incrementing phase makes the next
				// call take case 1.
				WaitSequence (setupDummyServer_ (new SimSeqDummyServerComSoloBattleParameter (this)));
				
				++phase;
				break;
				
			case 1:
				// The as cast yields null when the last result is not of this type, which the Get
				// methods below then report as -1.
				__jsonResult = lastRequest.result as SimJsonComSoloBattleParameter;
				Done (__jsonResult);
				break;
			}
		}
		protected override int GetResCode ()
		{
			if (__jsonResult == null)
			{
				return -1;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.res;
		}

		protected override string GetErrorMessage ()
		{
			if (__jsonResult == null)
			{
				return string.Empty;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.msg;
		}

		protected override int GetResStatus ()
		{
			if (__jsonResult == null)
			{
				return -1;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.stat;
		}
	}
}
