/*
 * Request for the continue call; it sends no form fields. Deserialize parses the reply, copies any
 * client_wait value into the static SimSeqHttpRequestManager.client_wait, then builds jsonResult
 * from the same tree. The dummy path and the result accessors follow the same two-phase and
 * null-fallback pattern as the other requests here.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeContinue : SimSeqHttpRequestBase
	{
		private SimJsonCompeContinue                     __jsonResult;
		private SysCommandRequest                        request_;
	
		public SimSeqHttpRequestCompeContinue ()
		{
		}

		public SimJsonCompeContinue jsonResult
		{
			get{ return __jsonResult;}
		}

		protected override string url
		{
			get{ return "/socialsv/game/compe/CompeContinue.do"; }
		}
	
		protected override void setupField_ (SysHttpRequest httpRequest)
		{
		}
	
		protected override object Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			// client_wait is optional; when Find returns null, the static value is left as it was.
			SysJsonData clientWait = jsonData.Find ("client_wait");
			if (clientWait != null)
			{
				SimSeqHttpRequestManager.client_wait = clientWait.intValue;
			}
			// Reuses the parsed tree instead of parsing the text again through
			// SimJsonCompeContinueSerializer.Deserialize.
			__jsonResult = SimJsonCompeContinueSerializer.DeserializeJsonData (jsonData);
			return __jsonResult;
		}
	
		protected override void cmdDummyServer ()
		{
			switch (phase)
			{
			case 0:
				WaitSequence (setupDummyServer_ (new SimSeqDummyServerCompeContinue (this)));
				
				++phase;
				break;
				
			case 1:
				__jsonResult = lastRequest.result as SimJsonCompeContinue;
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
