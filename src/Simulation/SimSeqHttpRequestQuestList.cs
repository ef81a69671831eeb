/*
 * Issues the quest list request with an optional "potato" form field and keeps the parsed
 * SimJsonQuestList. A real response goes through Deserialize, which also updates the shared
 * client_wait; dummy-server mode takes the result from SimSeqDummyServerQuestList in two phases.
 * The result getters fall back to -1 or an empty string until a result is stored.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestList
public class SimSeqHttpRequestQuestList : SimSeqHttpRequestBase
{
	//=================
	// Request Field
	private string __potato;
	/// <summary>
	/// Records whether the potato setter ran, so an unset field is left out of the request rather
	/// than sent empty.
	/// </summary>
	private bool __potato__set = false;

	private SimJsonQuestList __jsonResult; // jsonでパースされた受信データがここに入る

	private DRAROTEC.SysCommandRequest request_;
	
	public SimSeqHttpRequestQuestList() : base()
	{
	}

	public string potato
	{
		get {
			return this.__potato;
		}
		set {
			this.__potato = value;
			this.__potato__set = true;
		}
	}
	public SimJsonQuestList jsonResult
	{
		get {
			return this.__jsonResult;
		}
	}

	protected override string url
	{
		get {
			return "/socialsv/game/quest/QuestList.do";
		}
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
		if (this.__potato__set) {
			// The flag, not the value, decides whether the field is added. Setting potato to null
			// still sends "potato" as an empty string.
			httpRequest.AddField( "potato", this.__potato ?? string.Empty );
		}

	}

	protected override object Deserialize(string __jsonText)
	{
		SysJsonData __rootJsonData = SysJsonData.CreateFromJsonText(__jsonText);
		
		// Read from the root tree before mapping. The shared SimSeqHttpRequestManager.client_wait
		// changes only when this key is present.
		SysJsonData __client_wait = __rootJsonData.Find("client_wait");

		if (__client_wait != null) {
			// ウェイトの値を設定
			SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
		}

		this.__jsonResult = SimJsonQuestListSerializer.DeserializeJsonData(__rootJsonData);
		return this.__jsonResult;
	}

	protected override void cmdDummyServer()
    {
		// Phase 0 starts the dummy server and moves to phase 1, where the result is taken. If it
		// is not a SimJsonQuestList, the cast gives null and GetResCode then reports -1.
		switch ( phase ) {
		case 0:// ダミーのサーバー作成
			WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestList( this )));
			++phase;
			break;
		case 1: // 受信データをチェックする
			// ダミーサーバから受け取ったレスポンス
			this.__jsonResult = this.lastRequest.result as SimJsonQuestList;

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
#endregion // QuestList
//////////////////////////////////////////////////////
}
