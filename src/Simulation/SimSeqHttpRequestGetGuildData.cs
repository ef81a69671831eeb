/*
 * Requests guild data and exposes the parsed SimJsonGetGuildData as jsonResult. jsonResult is
 * filled by Deserialize on a real response or by cmdDummyServer from
 * SimSeqDummyServerGetGuildData; until then it is null.
 */
namespace Simulation {


public class SimSeqHttpRequestGetGuildData : SimSeqHttpRequestBase {
	/// ユーザーID
	private int __userId;
	/// <summary>
	/// Setting userId also raises __userId__set, so setupField_ sends the field even when the value
	/// is 0. If userId is never set, no userId field is added.
	/// </summary>
	public int userId {
		get { return __userId; }
		set {
			__userId = value;
			__userId__set = true;
		}
	}
	private bool __userId__set;

	private SimJsonGetGuildData __jsonResult;
	public SimJsonGetGuildData jsonResult {
		get { return __jsonResult; }
	}

	protected override string url {
		get { return "/socialsv/game/guild/GetGuildData.do"; }
	}

	private DRAROTEC.SysCommandRequest request_;

	protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
		if (__userId__set) {
			httpRequest.AddField("userId", __userId.ToString());
		}
	}

	protected override object Deserialize(string __jsonText) {
		var __jsonObject = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		{
			var __jsonData = __jsonObject.Find("client_wait");
			if (__jsonData != null) {
				// client_wait is copied into a static on SimSeqHttpRequestManager, which every
				// request shares, before the body is read.
				SimSeqHttpRequestManager.client_wait = __jsonData.intValue;
			}
		}
		__jsonResult = SimJsonGetGuildDataSerializer.DeserializeJsonData(__jsonObject);
		return __jsonResult;
	}

	protected override void cmdDummyServer() {
		switch (phase) {
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerGetGuildData(this)));
			phase++;
			break;
		case 1:
			// Phase 1 runs after the wait begun in phase 0. The as cast yields null for any other
			// result type, and the getters then report -1.
			__jsonResult = (lastRequest.result as SimJsonGetGuildData);
			Done(__jsonResult);
			break;
		}
	}

	protected override int GetResCode() {
		if (__jsonResult == null) return -1; // 失敗したので仮の値を入れる
		return __jsonResult.res;
	}

	protected override string GetErrorMessage() {
		if (__jsonResult == null) return string.Empty; // 失敗したので空文字を渡す
		return __jsonResult.msg;
	}

	protected override int GetResStatus() {
		if (__jsonResult == null) return -1; // 失敗したので仮の値を入れる
		return __jsonResult.stat;
	}
}


} // Simulation
