/*
 * Sends the version-check HTTP request, or answers it locally in dummy-server mode. The request
 * object sends romVersion and platform only when their setters were used. It copies any
 * client_wait value into SimSeqHttpRequestManager, then parses the reply through
 * SimJsonVersionCheckSerializer. In dummy mode, phase 0 starts SimSeqDummyServerVersionCheck and
 * phase 1 takes its result.
 */
using DRAROTEC;

// バージョンチェック機能
namespace Simulation
{
	public class SimSeqDummyServerVersionCheck : SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestVersionCheck request_;
		public SimSeqDummyServerVersionCheck(SimSeqHttpRequestVersionCheck request)
		{
			request_ = request;
		}
		override protected void cmdEntry ()
		{
			// Replies with a default-constructed SimJsonVersionCheck and uses none of the
			// request's values.
			SimJsonVersionCheck res = new SimJsonVersionCheck();
			Done(res);
		}
	}

	public class SimSeqHttpRequestVersionCheck : SimSeqHttpRequestBase
	{
		private string __romVersion;
		private bool __romVersion__set;
		private int __platform;
		private bool __platform__set;
		private SimJsonVersionCheck __jsonResult;
		override protected string url { get{ return "/socialsv/game/VersionCheck.do"; } }

		public string romVersion{
			get{ return __romVersion; }
			set {
				__romVersion = value;
				__romVersion__set = true;
			}
		}
		public int platform{
			get{ return __platform; }
			set {
				__platform = value;
				__platform__set = true;
			}
		}
		public SimJsonVersionCheck jsonResult { get{ return __jsonResult; } }
		private SysCommandRequest request_;
		override protected void setupField_(SysHttpRequest httpRequest)
		{
			// The __set flags let a value that was assigned as 0 still be sent, while a field that
			// was never assigned is left out; a romVersion set to null would throw on ToString.
			if(__romVersion__set) {
				httpRequest.AddField("romVersion", __romVersion.ToString());
			}
			if(__platform__set) {
				httpRequest.AddField("platform", __platform.ToString());
			}
		}

		// デシリアライズ
		override protected object Deserialize(string __jsonText)
		{
			SysJsonData __json = SysJsonData.CreateFromJsonText(__jsonText);

			// クライアント待ち時間をセットする
			SysJsonData __clientWait = __json.Find("client_wait");
			// client_wait is stored before the body is deserialized, so it stays set even if
			// DeserializeJsonData then throws.
			if (__clientWait != null)
			{
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}

			__jsonResult = SimJsonVersionCheckSerializer.DeserializeJsonData(__json);
			return __jsonResult;
		}
		
		// ダミーサーバーエンジン部
		override protected void cmdDummyServer()
		{
			switch (phase)
			{
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerVersionCheck(this)));
				++phase;
				break;
			case 1:
				// The as cast gives null when the result is some other type, and the getters below
				// then report -1 and an empty message.
				__jsonResult = lastRequest.result as SimJsonVersionCheck;
				Done(__jsonResult);
				break;
			}
		}

		override protected int GetResCode ()
		{
			if (__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.res;
		}

		override protected string GetErrorMessage ()
		{
			if (__jsonResult == null)
			{
				return string.Empty;
			}
			return __jsonResult.msg;
		}

		override protected int GetResStatus ()
		{
			if (__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.stat;
		}
	}
}
