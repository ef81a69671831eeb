/*
 * Stands in for the server: on entry it completes at once with a new
 * SimJsonRankingSoloBattleParameter holding only its initializer values. The request's
 * cmdDummyServer waits on this sequence in phase 0, then casts lastRequest.result in phase 1.
 */
namespace Simulation
{
	public class SimSeqDummyServerRankingSoloBattleParameter : DRAROTEC.SimSeqHttpDummyServerBase
	{
		private SimSeqHttpRequestRankingSoloBattleParameter request_;

		///<summary>
		///コンストラクタ
		///</summary>
		///<param name="request">送信パラメータ</param>
		public SimSeqDummyServerRankingSoloBattleParameter(SimSeqHttpRequestRankingSoloBattleParameter request)
		{
			request_ = request;
		}

		///<summary>
		///シーケンスエントリ
		///</summary>
		protected override void cmdEntry()
		{
			SimJsonRankingSoloBattleParameter jsonData_ = new SimJsonRankingSoloBattleParameter();
			Done(jsonData_);
		}
	}
}
