/*
 * Requests another guild's data by guildId and exposes the parsed SimJsonGetOtherGuildData as
 * jsonResult. Deserialize fills it from a real response, or cmdDummyServer fills it from
 * SimSeqDummyServerGetOtherGuildData; while it is null, the getters return fallbacks.
 */
namespace Simulation {


/// 他のギルド情報取得
public class SimSeqHttpRequestGetOtherGuildData : SimSeqHttpRequestBase {
	/// ギルドID
	private int __guildId;
	/// <summary>
	/// Assigning guildId sets __guildId__set, so setupField_ sends even a guildId of 0, and omits
	/// the field only when guildId was never assigned.
	/// </summary>
	public int guildId {
		get { return __guildId; }
		set {
			__guildId = value;
			__guildId__set = true;
		}
	}
	private bool __guildId__set;

	private SimJsonGetOtherGuildData __jsonResult;
	public SimJsonGetOtherGuildData jsonResult {
		get { return __jsonResult; }
	}

	protected override string url {
		get { return "/socialsv/game/guild/GetOtherGuildData.do"; }
	}

	private DRAROTEC.SysCommandRequest request_;

	protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
		if (__guildId__set) {
			httpRequest.AddField("guildId", __guildId.ToString());
		}
	}

	protected override object Deserialize(string __jsonText) {
		var __jsonObject = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		{
			var __jsonData = __jsonObject.Find("client_wait");
			if (__jsonData != null) {
				// client_wait is stored in a static on SimSeqHttpRequestManager that all requests
				// share, and this happens before the response body is read.
				SimSeqHttpRequestManager.client_wait = __jsonData.intValue;
			}
		}
		__jsonResult = SimJsonGetOtherGuildDataSerializer.DeserializeJsonData(__jsonObject);
		return __jsonResult;
	}

	protected override void cmdDummyServer() {
		switch (phase) {
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerGetOtherGuildData(this)));
			phase++;
			break;
		case 1:
			// Runs after the wait begun in phase 0. A result of any other type becomes null
			// through the as cast, and the getters then report -1.
			__jsonResult = (lastRequest.result as SimJsonGetOtherGuildData);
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
