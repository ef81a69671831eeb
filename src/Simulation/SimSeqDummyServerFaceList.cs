/*
 * Answers a FaceList request in simulation with a default SimJsonFaceList: res and stat are 0, msg
 * is empty and the faces array is empty.
 */
namespace Simulation
{

/**
 * @brief ダミーサーバレスポンス
 */
public class SimSeqDummyServerFaceList : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestFaceList	request_;

	public SimSeqDummyServerFaceList( SimSeqHttpRequestFaceList request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		var jsonData = new SimJsonFaceList()
		{
		};
		Done( jsonData );
	}
}

} // namespace Simulation
