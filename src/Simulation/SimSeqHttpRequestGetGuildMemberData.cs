/*
 * Requests guild-member data and exposes the parsed SimJsonGetGuildMemberData as jsonResult.
 * Deserialize fills it from a real response, or cmdDummyServer fills it from
 * SimSeqDummyServerGetGuildMemberData; before either runs it is null.
 */
namespace Simulation {


/// ギルドメンバー情報を取得
public class SimSeqHttpRequestGetGuildMemberData : SimSeqHttpRequestBase {
	/// ユーザーID
	private int __userId;
	/// <summary>
	/// The setter also marks __userId__set, so an explicit userId of 0 is still sent, while a
	/// userId that was never set is left out.
	/// </summary>
	public int userId {
		get { return __userId; }
		set {
			__userId = value;
			__userId__set = true;
		}
	}
	private bool __userId__set;

	private SimJsonGetGuildMemberData __jsonResult;
	public SimJsonGetGuildMemberData jsonResult {
		get { return __jsonResult; }
	}

	protected override string url {
		get { return "/socialsv/game/guild/GetGuildMemberData.do"; }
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
				// client_wait updates a static on SimSeqHttpRequestManager shared by every
				// request, and this happens before the body is deserialized.
				SimSeqHttpRequestManager.client_wait = __jsonData.intValue;
			}
		}
		__jsonResult = SimJsonGetGuildMemberDataSerializer.DeserializeJsonData(__jsonObject);
		return __jsonResult;
	}

	protected override void cmdDummyServer() {
		switch (phase) {
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerGetGuildMemberData(this)));
			phase++;
			break;
		case 1:
			// Phase 1 follows the wait started in phase 0. The as cast gives null for a mismatched
			// result, and the getters then fall back to -1 or empty.
			__jsonResult = (lastRequest.result as SimJsonGetGuildMemberData);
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
