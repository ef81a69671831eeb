/*
 * Sends the FaceList request, which carries no fields, and parses the reply into a SimJsonFaceList
 * held in __jsonResult. Deserialize stores any client_wait value into SimSeqHttpRequestManager
 * before converting the rest of the reply. In dummy mode, cmdDummyServer uses
 * SimSeqDummyServerFaceList over two phases.
 */
namespace Simulation
{

/**
 * @brief 顔一覧
 */
public class SimSeqHttpRequestFaceList : SimSeqHttpRequestBase
{
	public SimJsonFaceList jsonResult { get { return __jsonResult; } }

	protected override string url
	{
		get { return "/socialsv/game/tutorial/FaceList.do"; }
	}

	/**
	 * @brief パケットにパラメータを設定
	 */
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
	}

	/**
	 * @brief デシリアライズ
	 */
	protected override object Deserialize( string __jsonText )
	{
		var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );

		var jsonClientWait = jsonData.Find( "client_wait" );
		if ( jsonClientWait != null ) {
			// Shared static value, replaced only when the reply contains client_wait.
			SimSeqHttpRequestManager.client_wait = jsonClientWait.intValue;
		}

		// The cached result is also returned, so the caller and the Get methods see the same
		// object.
		__jsonResult = SimJsonFaceListSerializer.DeserializeJsonData( jsonData );
		return __jsonResult;
	}

	/**
	 * @brief ダミーサーバレスポンスコマンド
	 */
	protected override void cmdDummyServer()
	{
		switch ( phase ) {
			case 0:{
				// Phase 0 starts the dummy server and waits; phase is then 1 for the next call.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerFaceList( this ) ) );
				phase++;
			}	break;

			case 1:{
				// The as cast gives null for a result of another type, which the Get methods
				// report as -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonFaceList;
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

	private SimJsonFaceList  __jsonResult;

	private DRAROTEC.SysCommandRequest	request_;
}

} // namespace Simulation
