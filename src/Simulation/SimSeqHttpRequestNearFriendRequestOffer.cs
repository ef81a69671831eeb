/*
 * Sends NearFriendRequestOffer with an optional fid form field and turns the reply into a
 * SimJsonNearFriendRequestOffer. Deserialize copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait before parsing, and keeps the result for jsonResult and the
 * GetRes methods. cmdDummyServer starts the matching dummy server in phase 0 and reads its result
 * in phase 1.
 */
using DRAROTEC;


namespace Simulation
{
public class SimSeqHttpRequestNearFriendRequestOffer : SimSeqHttpRequestBase
{
	private int __fid;
	/// <summary>
	/// Set only by the fid setter and never cleared here. Assigning fid = 0 sends "0", while never
	/// assigning fid sends no fid field at all.
	/// </summary>
	private bool __fid__set;
	private SimJsonNearFriendRequestOffer __jsonResult;
	private SysCommandRequest request_;

	public int fid {
		get { return __fid; }
		set { __fid = value; __fid__set = true; }
	}

	protected override string url {
		get { return "/socialsv/friend/NearFriendRequestOffer.do"; }
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
		if (__fid__set) { httpRequest.AddField("fid", __fid.ToString()); }
	}
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SysJsonData f;

		f = jsonData.Find("client_wait"); if( f != null ) { SimSeqHttpRequestManager.client_wait = f.intValue; }

		__jsonResult = SimJsonNearFriendRequestOfferSerializer.DeserializeJsonData(jsonData);
		
		return __jsonResult;
	}

	public SimJsonNearFriendRequestOffer jsonResult{
		get { return __jsonResult; }
	}

	protected override void cmdDummyServer()
	{
		// ステート 0 … ダミーサーバーのセットアップ
		switch( phase ){
		case 0:
			WaitSequence( setupDummyServer_(new SimSeqDummyServerNearFriendRequestOffer(this)) );
			phase++;
			break;

		// ステート 1 … 結果出力
		case 1:
		{
			__jsonResult = (lastRequest.result as SimJsonNearFriendRequestOffer);

			Done( __jsonResult );
			break;
		}

		}//switch( phase )
	}//protected override void cmdDummyServer()
	protected override int GetResCode()
	{
		// Falls back to -1 while __jsonResult is null, as it is before Deserialize runs or after
		// an as cast that failed.
		return __jsonResult != null ? __jsonResult.res : -1;
	}

	protected override string GetErrorMessage()
	{
		return __jsonResult != null ? __jsonResult.msg : string.Empty;
	}

	protected override int GetResStatus()
	{
		return __jsonResult != null ? __jsonResult.stat : -1;
	}
}//class SimSeqHttpRequestNearFriendRequestOffer

}// namespace Simulation
