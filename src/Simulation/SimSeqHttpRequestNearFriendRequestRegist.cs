/*
 * Sends NearFriendRequestRegist with optional pos_x and pos_y form fields and turns the reply into
 * a SimJsonNearFriendRequestRegist. Each coordinate has a flag set by its setter, so setupField_
 * adds only the coordinates that were assigned. Deserialize copies any client_wait value to the
 * static SimSeqHttpRequestManager.client_wait before parsing. cmdDummyServer starts the dummy
 * server in phase 0 and reads its result in phase 1.
 */
using System.Globalization;
using DRAROTEC;


namespace Simulation
{
public class SimSeqHttpRequestNearFriendRequestRegist : SimSeqHttpRequestBase
{
	private float __pos_x;
	/// <summary>
	/// Becomes true on the first pos_x assignment and is never cleared here. Assigning 0 still
	/// sends "0", while leaving pos_x unassigned omits the field.
	/// </summary>
	private bool __pos_x__set;
	private float __pos_y;
	private bool __pos_y__set;
	private SimJsonNearFriendRequestRegist __jsonResult;
	private SysCommandRequest request_;

	public float pos_x {
		get { return __pos_x; }
		set { __pos_x = value; __pos_x__set = true; }
	}

	public float pos_y {
		get { return __pos_y; }
		set { __pos_y = value; __pos_y__set = true; }
	}

	protected override string url {
		get { return "/socialsv/friend/NearFriendRequestRegist.do"; }
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
		// float.ToString is given the invariant culture, so whatever the current culture,
		// 1.5 is sent as "1.5".
		if (__pos_x__set) { httpRequest.AddField("pos_x", __pos_x.ToString(CultureInfo.InvariantCulture)); }
		if (__pos_y__set) { httpRequest.AddField("pos_y", __pos_y.ToString(CultureInfo.InvariantCulture)); }
	}
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SysJsonData f;

		f = jsonData.Find("client_wait"); if( f != null ) { SimSeqHttpRequestManager.client_wait = f.intValue; }

		__jsonResult = SimJsonNearFriendRequestRegistSerializer.DeserializeJsonData(jsonData);
		
		return __jsonResult;
	}

	public SimJsonNearFriendRequestRegist jsonResult{
		get { return __jsonResult; }
	}

	protected override void cmdDummyServer()
	{
		// ステート 0 … ダミーサーバーのセットアップ
		switch( phase ){
		case 0:
			WaitSequence( setupDummyServer_(new SimSeqDummyServerNearFriendRequestRegist(this)) );
			phase++;
			break;

		// ステート 1 … 結果出力
		case 1:
		{
			// The as cast yields null if the dummy server's result is of another type. In that
			// case GetResCode and GetResStatus return -1 and GetErrorMessage returns an empty
			// string.
			__jsonResult = (lastRequest.result as SimJsonNearFriendRequestRegist);

			Done( __jsonResult );
			break;
		}

		}//switch( phase )
	}//protected override void cmdDummyServer()
	protected override int GetResCode()
	{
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
}//class SimSeqHttpRequestNearFriendRequestRegist

}// namespace Simulation
