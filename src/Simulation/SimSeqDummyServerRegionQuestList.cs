/*
 * Stands in for the server: on entry it completes at once with a new SimJsonRegionQuestList, so
 * questData is empty and res and stat are 0. The request's cmdDummyServer then casts
 * lastRequest.result.
 */
namespace Simulation
{
	public class SimSeqDummyServerRegionQuestList : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestRegionQuestList request_;

		///<summary>
		///コンストラクタ
		///</summary>
		///<param name="request">送信パラメータ</param>
		public SimSeqDummyServerRegionQuestList(SimSeqHttpRequestRegionQuestList request)
		{
			request_ = request;
		}

		///<summary>
		///シーケンスエントリ
		///</summary>
		protected override void cmdEntry()
		{
			SimJsonRegionQuestList jsonData_ = new SimJsonRegionQuestList();
			Done(jsonData_);
		}
	}
}
