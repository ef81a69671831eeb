/*
 * Sends the FbInvite request with up to three optional fields, user_id, user_fb_id and
 * target_fb_id, and parses the reply into a SimJsonFbInvite. Each property setter raises a flag
 * that setupField_ checks, so only assigned values are sent. Deserialize copies any client_wait
 * value into SimSeqHttpRequestManager before the conversion. In dummy mode, cmdDummyServer obtains
 * the result from SimSeqDummyServerFbInvite.
 */
namespace Simulation
{

/**
 * @brief FB招待リクエスト
 */
public class SimSeqHttpRequestFbInvite : SimSeqHttpRequestBase
{
	public int     user_id { get { return __user_id; }	set { __user_id = value; __user_id__set = true; } }
	/// <summary>
	/// The two id strings go through ToString in setupField_, so an id that is set to null makes
	/// that call throw NullReferenceException.
	/// </summary>
	public string     user_fb_id { get { return __user_fb_id; }	set { __user_fb_id = value; __user_fb_id__set = true; } }
	public string     target_fb_id { get { return __target_fb_id; }	set { __target_fb_id = value; __target_fb_id__set = true; } }
	public SimJsonFbInvite jsonResult { get { return __jsonResult; } }

	protected override string url
	{
		get { return "/socialsv/game/invite/FbInvite.do"; }
	}

	/**
	 * @brief パケットにパラメータを設定
	 */
	protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
	{
		// Fields are added in a fixed order, user_id, user_fb_id, then target_fb_id, and any
		// unassigned one is skipped.
		if ( __user_id__set ) {
			httpRequest.AddField( "user_id", __user_id.ToString() );
		}
		if ( __user_fb_id__set ) {
			httpRequest.AddField( "user_fb_id", __user_fb_id.ToString() );
		}
		if ( __target_fb_id__set ) {
			httpRequest.AddField( "target_fb_id", __target_fb_id.ToString() );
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

		__jsonResult = SimJsonFbInviteSerializer.DeserializeJsonData( jsonData );
		return __jsonResult;
	}

	/**
	 * @brief ダミーサーバレスポンスコマンド
	 */
	protected override void cmdDummyServer()
	{
		switch ( phase ) {
			case 0:{
				// Phase 0 builds the dummy server around this request and waits; phase 1 reads its
				// result.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerFbInvite( this ) ) );
				phase++;
			}	break;

			case 1:{
				// The as cast yields null for a result of another type.
				__jsonResult = lastRequest.result as SimJsonFbInvite;
				Done( __jsonResult );
			}	break;
		}
	}

	protected override int GetResCode()	
	{
		// Returns -1 until a reply has been stored, or after a dummy result of the wrong type; the
		// other two Get methods follow the same rule.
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

	private int  __user_id;
	private bool    __user_id__set;
	private string  __user_fb_id;
	private bool    __user_fb_id__set;
	private string  __target_fb_id;
	private bool    __target_fb_id__set;
	private SimJsonFbInvite  __jsonResult;

	private DRAROTEC.SysCommandRequest	request_;
}

} // namespace Simulation
