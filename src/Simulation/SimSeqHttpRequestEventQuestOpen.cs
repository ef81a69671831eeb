/*
 * Sends the EventQuestOpen request with an optional eventQuestId field and parses its reply into a
 * SimJsonEventQuestOpen. Deserialize reads the reply and first copies any client_wait value into
 * SimSeqHttpRequestManager. In dummy mode, cmdDummyServer takes the reply from
 * SimSeqDummyServerEventQuestOpen instead. GetResCode, GetErrorMessage and GetResStatus read the
 * stored result.
 */
namespace Simulation
{

/**
 * @brief イベント開封
 */
public class SimSeqHttpRequestEventQuestOpen : SimSeqHttpRequestBase
{
	/// <summary>
	/// Assigning the property sets the flag, so an id of 0 is sent when it was assigned and left
	/// out when it never was.
	/// </summary>
	public int     eventQuestId { get { return __eventQuestId; }	set { __eventQuestId = value; __eventQuestId__set = true; } }
	public SimJsonEventQuestOpen jsonResult { get { return __jsonResult; } }

	protected override string url
	{
		get { return "/socialsv/game/quest/EventQuestOpen.do"; }
	}

	/**
	 * @brief パケットにパラメータを設定
	 */
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if ( __eventQuestId__set ) {
			httpRequest.AddField( "eventQuestId", __eventQuestId.ToString() );
		}
	}

	/**
	 * @brief デシリアライズ
	 */
	protected override object Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );

		var jsonClientWait = jsonData.Find( "client_wait" );
		if ( jsonClientWait != null ) {
			// Written to a static field shared by all requests, only when the reply holds
			// client_wait; otherwise the earlier value stays.
			SimSeqHttpRequestManager.client_wait = jsonClientWait.intValue;
		}

		__jsonResult = SimJsonEventQuestOpenSerializer.DeserializeJsonData( jsonData );
		return __jsonResult;
	}

	/**
	 * @brief ダミーサーバレスポンスコマンド
	 */
	protected override void cmdDummyServer()
	{
		switch ( phase ) {
			case 0:{
				// The dummy server is given this request, then phase moves to 1 so the next call
				// collects the result.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerEventQuestOpen( this ) ) );
				phase++;
			}	break;

			case 1:{
				// A result of another type becomes null through the as cast.
				__jsonResult = lastRequest.result as SimJsonEventQuestOpen;
				Done( __jsonResult );
			}	break;
		}
	}

	protected override int GetResCode()	
	{
		// Returns -1 until a reply has been stored, or after a dummy result of the wrong type.
		if ( __jsonResult == null ) { return -1; }

		return __jsonResult.res;
	}
	
	protected override string GetErrorMessage()
	{
		if ( __jsonResult == null ) { return string.Empty; }

		return __jsonResult.msg;
	}

	protected override int GetResStatus()
	{
		if ( __jsonResult == null ) { return -1; }

		return __jsonResult.stat;
	}

	//----------------------------------------

	private int  __eventQuestId;
	private bool    __eventQuestId__set;
	private SimJsonEventQuestOpen  __jsonResult;

	private DRAROTEC.SysCommandRequest	request_;
}

} // namespace Simulation
