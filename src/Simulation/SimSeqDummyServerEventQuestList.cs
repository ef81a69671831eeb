/*
 * Answers an EventQuestList request in simulation with a fixed response: goldKey 3, platinaKey 8
 * and three quest entries of eventType 1, 3 and 4, with the second one locked. cmdEntry builds
 * this response and passes it to Done. Fields left out of the initializer keep their defaults.
 */
namespace Simulation
{

/**
 * @brief ダミーサーバレスポンス
 */
public class SimSeqDummyServerEventQuestList : DRAROTEC.SimSeqHttpDummyServerBase
{
	private SimSeqHttpRequestEventQuestList	request_;

	public SimSeqDummyServerEventQuestList( SimSeqHttpRequestEventQuestList request )
	{
		request_ = request;
	}

	protected override void cmdEntry()
	{
		var jsonData = new SimJsonEventQuestList()
		{
			goldKey = 3, platinaKey = 8, questData = new SimJsonEventQuestData[]
			{
				new SimJsonEventQuestData()
				{
					eventType = 1, title = "曜日クエスト", limit = "あと５時間",
				},
				new SimJsonEventQuestData()
				{
					eventType = 3, title = "ゴールドクエスト", isLock = true,
				},
				new SimJsonEventQuestData()
				{
					eventType = 4, title = "経験値クエスト", limit = "あと30分",
				},
			},
		};
		// Done receives the built object; the requesting class later reads it as
		// lastRequest.result.
		Done( jsonData );
	}
}

} // namespace Simulation
