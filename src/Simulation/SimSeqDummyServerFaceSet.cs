/*
 * Answers a FaceSet request in simulation by passing Done a SimJsonFaceSet built with an empty
 * initializer.
 */
namespace Simulation
{

/**
 * @brief ダミーサーバレスポンス
 */
public class SimSeqDummyServerFaceSet : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestFaceSet	request_;

	public SimSeqDummyServerFaceSet( SimSeqHttpRequestFaceSet request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		var jsonData = new SimJsonFaceSet()
		{
		};
		Done( jsonData );
	}
}

} // namespace Simulation
