/*
 * Sends NearFriendRequestFind to its fixed URL with no form fields and turns the reply into a
 * SimJsonNearFriendRequestFind. Deserialize first copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait, then stores the result that jsonResult and the GetRes
 * methods read. In dummy-server mode, cmdDummyServer starts the matching dummy server in phase 0
 * and takes its result in phase 1.
 */
using DRAROTEC;


namespace Simulation
{
public class SimSeqHttpRequestNearFriendRequestFind : SimSeqHttpRequestBase
{
	private SimJsonNearFriendRequestFind __jsonResult;
	private SysCommandRequest request_;

	protected override string url {
		get { return "/socialsv/friend/NearFriendRequestFind.do"; }
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
	}
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SysJsonData f;

		f = jsonData.Find("client_wait"); if( f != null ) { SimSeqHttpRequestManager.client_wait = f.intValue; }

		__jsonResult = SimJsonNearFriendRequestFindSerializer.DeserializeJsonData(jsonData);
		
		return __jsonResult;
	}

	public SimJsonNearFriendRequestFind jsonResult{
		get { return __jsonResult; }
	}

	protected override void cmdDummyServer()
	{
		// ステート 0 … ダミーサーバーのセットアップ
		switch( phase ){
		case 0:
			WaitSequence( setupDummyServer_(new SimSeqDummyServerNearFriendRequestFind(this)) );
			phase++;
			break;

		// ステート 1 … 結果出力
		case 1:
		{
			__jsonResult = (lastRequest.result as SimJsonNearFriendRequestFind);

			Done( __jsonResult );
			break;
		}

		}//switch( phase )
	}//protected override void cmdDummyServer()
	protected override int GetResCode()
	{
		// Returns -1 while no result is stored, which includes the case where lastRequest.result
		// was not a SimJsonNearFriendRequestFind and the as cast gave null.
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
}//class SimSeqHttpRequestNearFriendRequestFind

}// namespace Simulation
