/*
 * Issues the multi battle start request, sending questId, pos_x, pos_y and rec only when their
 * setters were used, and keeps the parsed SimJsonQuestMultiBattleStart. Each property pairs a
 * value with a __set flag that setupField_ checks. Deserialize also updates the shared
 * client_wait, and dummy-server mode takes the result from SimSeqDummyServerQuestMultiBattleStart
 * in two phases. The getters fall back to -1 or an empty string without a result.
 */
using UnityEngine;
using DRAROTEC;
using System.Globalization;

namespace Simulation
{
//////////////////////////////////////////////////////
#region QuestMultiBattleStart
public class SimSeqHttpRequestQuestMultiBattleStart : SimSeqHttpRequestBase
{
	//=================
	// Request Field
	private int __questId;
	/// <summary>
	/// Set only by the questId setter. Assigning 0 explicitly still sends "0", while never
	/// assigning leaves the field out.
	/// </summary>
	private bool __questId__set = false;

	private float __pos_x;
	private bool __pos_x__set = false;

	private float __pos_y;
	private bool __pos_y__set = false;

	private int __rec;
	private bool __rec__set = false;

	private SimJsonQuestMultiBattleStart __jsonResult; // jsonでパースされた受信データがここに入る

	private DRAROTEC.SysCommandRequest request_;
	
	public SimSeqHttpRequestQuestMultiBattleStart() : base()
	{
	}

	public int questId
	{
		get {
			return this.__questId;
		}
		set {
			this.__questId = value;
			this.__questId__set = true;
		}
	}
	public float pos_x
	{
		get {
			return this.__pos_x;
		}
		set {
			this.__pos_x = value;
			this.__pos_x__set = true;
		}
	}
	public float pos_y
	{
		get {
			return this.__pos_y;
		}
		set {
			this.__pos_y = value;
			this.__pos_y__set = true;
		}
	}
	public int rec
	{
		get {
			return this.__rec;
		}
		set {
			this.__rec = value;
			this.__rec__set = true;
		}
	}
	public SimJsonQuestMultiBattleStart jsonResult
	{
		get {
			return this.__jsonResult;
		}
	}

	protected override string url
	{
		get {
			return "/socialsv/game/quest/QuestMultiBattleStart.do";
		}
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
		if (this.__questId__set) {
			// Ints use ToString with no culture argument, unlike the float fields below.
			httpRequest.AddField( "questId", this.__questId.ToString() );
		}
		if (this.__pos_x__set) {
			// Floats are formatted with the invariant culture, so the decimal separator does not
			// depend on the device locale; for example, 1.5 is always sent as "1.5".
			httpRequest.AddField( "pos_x", this.__pos_x.ToString( CultureInfo.InvariantCulture ) );
		}
		if (this.__pos_y__set) {
			// Formatted the same way as pos_x, so it is sent with a dot as the decimal separator
			// whatever the device locale.
			httpRequest.AddField( "pos_y", this.__pos_y.ToString( CultureInfo.InvariantCulture ) );
		}
		if (this.__rec__set) {
			// Sent only if the rec setter ran, under the same flag rule as questId.
			httpRequest.AddField( "rec", this.__rec.ToString() );
		}

	}

	protected override object Deserialize(string __jsonText)
	{
		SysJsonData __rootJsonData = SysJsonData.CreateFromJsonText(__jsonText);
		
		// Looked up on the root before mapping. The static client_wait is overwritten only when
		// this key exists.
		SysJsonData __client_wait = __rootJsonData.Find("client_wait");

		if (__client_wait != null) {
			// ウェイトの値を設定
			SimSeqHttpRequestManager.client_wait = __client_wait.intValue;
		}

		this.__jsonResult = SimJsonQuestMultiBattleStartSerializer.DeserializeJsonData(__rootJsonData);
		return this.__jsonResult;
	}

	protected override void cmdDummyServer()
    {
		// Phase 0 starts the dummy server and moves on; phase 1 takes the result. A result that is
		// not a SimJsonQuestMultiBattleStart becomes null, and GetResCode then returns -1.
		switch ( phase ) {
		case 0:// ダミーのサーバー作成
			WaitSequence( setupDummyServer_( new SimSeqDummyServerQuestMultiBattleStart( this )));
			++phase;
			break;
		case 1: // 受信データをチェックする
			// ダミーサーバから受け取ったレスポンス
			this.__jsonResult = this.lastRequest.result as SimJsonQuestMultiBattleStart;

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
#endregion // QuestMultiBattleStart
//////////////////////////////////////////////////////
}
