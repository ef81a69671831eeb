/*
 * Sends NearFriendRequestRemove to its fixed URL with no form fields and turns the reply into a
 * SimJsonNearFriendRequestRemove. Deserialize updates the static client_wait, then stores the
 * result for jsonResult and the GetRes methods. In dummy-server mode, cmdDummyServer starts the
 * matching dummy server in phase 0 and takes its result in phase 1.
 */
using DRAROTEC;


namespace Simulation
{
public class SimSeqHttpRequestNearFriendRequestRemove : SimSeqHttpRequestBase
{
	private SimJsonNearFriendRequestRemove __jsonResult;
	private SysCommandRequest request_;

	protected override string url {
		get { return "/socialsv/friend/NearFriendRequestRemove.do"; }
	}

	protected override void setupField_(SysHttpRequest httpRequest)
	{
	}
	protected override object Deserialize(string __jsonText)
	{
		SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
		SysJsonData f;

		// client_wait is read with Find before the serializer picks out the response keys. Because
		// it is written to a static field, the last response that carries it sets the value.
		f = jsonData.Find("client_wait"); if( f != null ) { SimSeqHttpRequestManager.client_wait = f.intValue; }

		__jsonResult = SimJsonNearFriendRequestRemoveSerializer.DeserializeJsonData(jsonData);
		
		return __jsonResult;
	}

	public SimJsonNearFriendRequestRemove jsonResult{
		get { return __jsonResult; }
	}
	protected override void cmdDummyServer()
	{
		// ステート 0 … ダミーサーバーのセットアップ
		switch( phase ){
		case 0:
			WaitSequence( setupDummyServer_(new SimSeqDummyServerNearFriendRequestRemove(this)) );
			phase++;
			break;

		// ステート 1 … 結果出力
		case 1:
		{
			__jsonResult = (lastRequest.result as SimJsonNearFriendRequestRemove);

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
		// Returns -1 rather than 0 while no result is stored, so a missing reply can be told apart
		// from the dummy server's default stat of 0.
		return __jsonResult != null ? __jsonResult.stat : -1;
	}
}//class SimSeqHttpRequestNearFriendRequestRemove

}// namespace Simulation
