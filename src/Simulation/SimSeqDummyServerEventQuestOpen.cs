/*
 * Answers an EventQuestOpen request in simulation with a default SimJsonEventQuestOpen, so res and
 * stat are 0 and msg is empty.
 */
namespace Simulation
{

/**
 * @brief ダミーサーバレスポンス
 */
public class SimSeqDummyServerEventQuestOpen : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestEventQuestOpen	request_;

	public SimSeqDummyServerEventQuestOpen( SimSeqHttpRequestEventQuestOpen request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		var jsonData = new SimJsonEventQuestOpen()
		{
		};
		Done( jsonData );
	}
}

} // namespace Simulation
