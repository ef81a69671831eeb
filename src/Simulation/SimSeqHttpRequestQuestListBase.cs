/*
 * Issues the quest list base request and keeps the parsed SimJsonQuestListBase. Unlike the other
 * requests here, it sends no fields, reads no client_wait, and overrides only GetResCode among the
 * result getters.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestListBase
public class SimSeqHttpRequestQuestListBase : SimSeqHttpRequestBase
{
	private SimJsonQuestListBase __jsonResult; // jsonでパースされた受信データがここに入る

	private DRAROTEC.SysCommandRequest request_;

	public SimSeqHttpRequestQuestListBase() : base()
	{
	}

	public SimJsonQuestListBase jsonResult
	{
		get {
			return this.__jsonResult;
		}
	}

	protected override string url
	{
		get {
			return "/socialsv/QuestListBase.do";
		}
	}

	protected override void setupField_( SysHttpRequest httpRequest )
	{
	}

	protected override object Deserialize(string __jsonText)
	{
		// Goes through the serializer's text entry point, which parses and maps in one call.
		this.__jsonResult = SimJsonQuestListBaseSerializer.Deserialize(__jsonText);
		return this.__jsonResult;
	}

	protected override void cmdDummyServer()
	{
		// Phase 0 launches the dummy server and phase 1 stores its result. A result of another
		// type becomes null through the "as" cast.
		switch ( phase ) {
		case 0:// ダミーのサーバー作成
			WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestListBase( this )));
			++phase;
			break;
		case 1: // 受信データをチェックする
			// ダミーサーバから受け取ったレスポンス
			this.__jsonResult = this.lastRequest.result as SimJsonQuestListBase;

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
}
#endregion // QuestListBase
//////////////////////////////////////////////////////
}
