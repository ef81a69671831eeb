/*
 * Sends the EventQuestList request to a fixed url and turns its JSON reply into a
 * SimJsonEventQuestList kept in __jsonResult. setupField_ adds potato only after it has been
 * assigned. Deserialize also copies any client_wait value into SimSeqHttpRequestManager. In dummy
 * mode, cmdDummyServer runs SimSeqDummyServerEventQuestList and takes its result instead.
 */
namespace Simulation
{

/**
 * @brief イベントクエスト一覧
 */
public class SimSeqHttpRequestEventQuestList : SimSeqHttpRequestBase
{
	/// <summary>
	/// The setter records that a value was given, so an unassigned potato is left out of the
	/// request entirely.
	/// </summary>
	public string     potato { get { return __potato; }	set { __potato = value; __potato__set = true; } }
	public SimJsonEventQuestList jsonResult { get { return __jsonResult; } }

	protected override string url
	{
		get { return "/socialsv/game/quest/EventQuestList.do"; }
	}

	/**
	 * @brief パケットにパラメータを設定
	 */
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		if ( __potato__set ) {
			httpRequest.AddField( "potato", __potato.ToString() );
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
			// The value goes to a static field shared by every request, and it is only overwritten
			// when the reply carries client_wait.
			SimSeqHttpRequestManager.client_wait = jsonClientWait.intValue;
		}

		// The result is cached and also returned, so the caller and the Get methods see the same
		// object.
		__jsonResult = SimJsonEventQuestListSerializer.DeserializeJsonData( jsonData );
		return __jsonResult;
	}

	/**
	 * @brief ダミーサーバレスポンスコマンド
	 */
	protected override void cmdDummyServer()
	{
		// Phase 0 starts the dummy server sequence and waits on it; phase 1 runs once that
		// sequence is done and takes its result.
		switch ( phase ) {
			case 0:{
				WaitSequence( setupDummyServer_( new SimSeqDummyServerEventQuestList( this ) ) );
				phase++;
			}	break;

			case 1:{
				// The as cast yields null if the result has another type; the Get methods then
				// report -1, -1 and an empty message.
				__jsonResult = lastRequest.result as SimJsonEventQuestList;
				Done( __jsonResult );
			}	break;
		}
	}

	protected override int GetResCode()	
	{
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

	private string  __potato;
	private bool    __potato__set;
	private SimJsonEventQuestList  __jsonResult;

	private DRAROTEC.SysCommandRequest	request_;
}

} // namespace Simulation
