/*
 * Answers an FbInvite request in simulation with a default SimJsonFbInvite: every count is 0, msg
 * is empty and there are no invited ids.
 */
namespace Simulation
{

/**
 * @brief ダミーサーバレスポンス
 */
public class SimSeqDummyServerFbInvite : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestFbInvite	request_;

	public SimSeqDummyServerFbInvite( SimSeqHttpRequestFbInvite request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		var jsonData = new SimJsonFbInvite()
		{
		};
		Done( jsonData );
	}
}

} // namespace Simulation
