/*
 * Issues the quest helper request and keeps the parsed SimJsonQuestHelper result. Deserialize
 * parses response text, updates the shared SimSeqHttpRequestManager.client_wait, and stores the
 * mapped result. cmdDummyServer instead gets a result from a SimSeqDummyServerQuestHelper in two
 * phases. GetResCode, GetErrorMessage and GetResStatus read the stored result, falling back to -1,
 * an empty string and -1 while there is none.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestHelper
public class SimSeqHttpRequestQuestHelper : SimSeqHttpRequestBase
{
	private SimJsonQuestHelper __jsonResult; // jsonでパースされた受信データがここに入る

	private DRAROTEC.SysCommandRequest request_;
	
	public SimSeqHttpRequestQuestHelper() : base()
	{
	}

    public SimJsonQuestHelper jsonResult
    {
		get {
			return this.__jsonResult;
		}
	}

	protected override string url
	{
		get {
			return "/socialsv/game/quest/QuestHelper.do";
		}
	}

	/// <summary>
	/// Adds no form fields, so the request carries none of its own.
	/// </summary>
	protected override void setupField_( SysHttpRequest httpRequest )
    {
	}

	protected override object Deserialize(string __jsonText)
	{
		SysJsonData __rootJsonData = SysJsonData.CreateFromJsonText(__jsonText);
		
		// Looked up on the root before mapping. The static value is changed only when the key
		// exists, and that change affects every request that reads it.
		SysJsonData __client_wait = __rootJsonData.Find("client_wait");

		if (__client_wait != null) {
			// ウェイトの値を設定
			SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
		}

		this.__jsonResult = SimJsonQuestHelperSerializer.DeserializeJsonData(__rootJsonData);
		return this.__jsonResult;
	}

	protected override void cmdDummyServer()
	{
		// Phase 0 creates the dummy server, passes it to WaitSequence and advances to phase 1; the
		// next call then takes its result. The "as" cast yields null for any other result type, so
		// Done then receives null and GetResCode returns -1.
		switch ( phase ) {
		case 0:// ダミーのサーバー作成
			WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestHelper( this )));
			++phase;
			break;
		case 1: // 受信データをチェックする
			// ダミーサーバから受け取ったレスポンス
			this.__jsonResult = this.lastRequest.result as SimJsonQuestHelper;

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
		if (this.__jsonResult != null)
        {
			return this.__jsonResult.msg;
		} else {
			return string.Empty;
		}
	}
    protected override int GetResStatus()
    {
        if (this.__jsonResult != null)
        {
            return this.__jsonResult.stat;
        }
        else
        {
            return -1;
        }
    }
}
#endregion // QuestHelper
//////////////////////////////////////////////////////
}
