/*
 * Issues the multi battle parameter request and keeps the parsed SimJsonQuestMultiBattleParameter.
 * Deserialize updates the shared client_wait when present, and dummy-server mode takes the result
 * from SimSeqDummyServerQuestMultiBattleParameter in two phases. The result getters return -1 or
 * an empty string until a result exists.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestMultiBattleParameter
public class SimSeqHttpRequestQuestMultiBattleParameter : SimSeqHttpRequestBase
{
	private SimJsonQuestMultiBattleParameter __jsonResult; // jsonでパースされた受信データがここに入る

	private DRAROTEC.SysCommandRequest request_;
	
	public SimSeqHttpRequestQuestMultiBattleParameter() : base()
	{
	}

	public SimJsonQuestMultiBattleParameter jsonResult
	{
		get {
			return this.__jsonResult;
		}
	}

	protected override string url
	{
		get {
			return "/socialsv/game/quest/QuestMultiBattleParameter.do";
		}
	}

	/// <summary>
	/// Sends no form fields.
	/// </summary>
	protected override void setupField_(SysHttpRequest httpRequest)
	{

	}

	protected override object Deserialize(string __jsonText)
	{
		SysJsonData __rootJsonData = SysJsonData.CreateFromJsonText(__jsonText);
		
		// Read from the root before mapping, and applied to the static
		// SimSeqHttpRequestManager.client_wait only when found.
		SysJsonData __client_wait = __rootJsonData.Find("client_wait");

		if (__client_wait != null) {
			// ウェイトの値を設定
			SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
		}

		this.__jsonResult = SimJsonQuestMultiBattleParameterSerializer.DeserializeJsonData(__rootJsonData);
		return this.__jsonResult;
	}

	protected override void cmdDummyServer()
    {
		// Phase 0 creates the dummy server and advances; phase 1 casts its result and finishes. A
		// mismatched result type gives null, so GetResCode then returns -1.
		switch ( phase ) {
		case 0:// ダミーのサーバー作成
			WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestMultiBattleParameter( this )));
			++phase;
			break;
		case 1: // 受信データをチェックする
			// ダミーサーバから受け取ったレスポンス
			this.__jsonResult = this.lastRequest.result as SimJsonQuestMultiBattleParameter;

			this.Done( this.__jsonResult );
			break;
		}
	}

	protected override int GetResCode()
    {
		if (this.__jsonResult != null) {
			return this.__jsonResult.res;
		} else {
			return -1;
		}
	}
	protected override string GetErrorMessage()
	{
		if (this.__jsonResult != null) {
			return this.__jsonResult.msg;
		} else {
			return string.Empty;
		}
	}
	protected override int GetResStatus()
    {
		if (this.__jsonResult != null) {
			return this.__jsonResult.stat;
		} else {
			return -1;
		}
	}
}
#endregion // QuestMultiBattleParameter
//////////////////////////////////////////////////////
}
