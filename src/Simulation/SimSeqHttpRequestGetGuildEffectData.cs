/*
 * Requests guild effects and exposes the parsed SimJsonGetGuildEffectData as jsonResult, which is
 * filled either by Deserialize or by the phase-1 step of cmdDummyServer. While it is null, the
 * getters return -1, empty and -1.
 */
namespace Simulation {


/// ギルド効果を取得
public class SimSeqHttpRequestGetGuildEffectData : SimSeqHttpRequestBase {

	private SimJsonGetGuildEffectData __jsonResult;
	public SimJsonGetGuildEffectData jsonResult {
		get { return __jsonResult; }
	}

	protected override string url {
		get { return "/socialsv/game/guild/GetGuildEffectData.do"; }
	}

	private DRAROTEC.SysCommandRequest request_;

	/// <summary>
	/// This request adds no form fields.
	/// </summary>
	protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
	}

	protected override object Deserialize(string __jsonText) {
		var __jsonObject = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		{
			var __jsonData = __jsonObject.Find("client_wait");
			if (__jsonData != null) {
				// client_wait goes into a static on SimSeqHttpRequestManager that is shared by all
				// requests, and is set before the response body is read.
				SimSeqHttpRequestManager.client_wait = __jsonData.intValue;
			}
		}
		__jsonResult = SimJsonGetGuildEffectDataSerializer.DeserializeJsonData(__jsonObject);
		return __jsonResult;
	}

	protected override void cmdDummyServer() {
		switch (phase) {
		case 0:
			WaitSequence(setupDummyServer_(new SimSeqDummyServerGetGuildEffectData(this)));
			phase++;
			break;
		case 1:
			// The as cast leaves null if the dummy server produced another type, and GetResCode
			// then returns -1.
			__jsonResult = (lastRequest.result as SimJsonGetGuildEffectData);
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
