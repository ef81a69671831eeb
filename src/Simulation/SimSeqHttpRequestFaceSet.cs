/*
 * Sends the FaceSet request with optional face and gender fields and parses the reply into a
 * SimJsonFaceSet. Each field is added only after its property has been assigned, which a paired
 * flag tracks. Deserialize copies any client_wait value into SimSeqHttpRequestManager before the
 * full conversion. In dummy mode, cmdDummyServer runs SimSeqDummyServerFaceSet and stores its
 * result.
 */
namespace Simulation
{

/**
 * @brief 顔選択完了
 */
public class SimSeqHttpRequestFaceSet : SimSeqHttpRequestBase
{
	/// <summary>
	/// Assigning either property, even to 0, marks it as set; nothing here clears the flags, so
	/// later requests from this object keep sending the field.
	/// </summary>
	public int     face { get { return __face; }	set { __face = value; __face__set = true; } }
	public int     gender { get { return __gender; }	set { __gender = value; __gender__set = true; } }
	public SimJsonFaceSet jsonResult { get { return __jsonResult; } }

	protected override string url
	{
		get { return "/socialsv/game/tutorial/FaceSet.do"; }
	}

	/**
	 * @brief パケットにパラメータを設定
	 */
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		// face and gender are checked independently, so either one can be sent alone, and face
		// comes first when both are sent.
		if ( __face__set ) {
			httpRequest.AddField( "face", __face.ToString() );
		}
		if ( __gender__set ) {
			httpRequest.AddField( "gender", __gender.ToString() );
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
			// Shared static value, replaced only when the reply contains client_wait.
			SimSeqHttpRequestManager.client_wait = jsonClientWait.intValue;
		}

		__jsonResult = SimJsonFaceSetSerializer.DeserializeJsonData( jsonData );
		return __jsonResult;
	}

	/**
	 * @brief ダミーサーバレスポンスコマンド
	 */
	protected override void cmdDummyServer()
	{
		switch ( phase ) {
			case 0:{
				// Phase 0 starts the dummy server around this request and waits on it; phase 1
				// collects the result.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerFaceSet( this ) ) );
				phase++;
			}	break;

			case 1:{
				// The as cast gives null if the dummy result has another type.
				__jsonResult = lastRequest.result as SimJsonFaceSet;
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

	private int  __face;
	private bool    __face__set;
	private int  __gender;
	private bool    __gender__set;
	private SimJsonFaceSet  __jsonResult;

	private DRAROTEC.SysCommandRequest	request_;
}

} // namespace Simulation
