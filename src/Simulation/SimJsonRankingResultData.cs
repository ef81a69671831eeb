namespace Simulation
{
	///<summary>
	///ランキング結果データ
	///</summary>
	public class SimJsonRankingResultData
	{
		///<summary>
		///演出前のイベントポイント
		///</summary>
		public int beforeEventPoint;
		///<summary>
		///今回のイベント獲得ポイント
		///</summary>
		public int eventPoint;
		///<summary>
		///今回獲得したボーナスポイント
		///</summary>
		public SimJsonRankingAddendPoint[] addendPointList = new SimJsonRankingAddendPoint[0];
		///<summary>
		///演出前のランキング順位
		///</summary>
		public int beforeRank;
		///<summary>
		///現在のランキング順位
		///</summary>
		public int rank;
		///<summary>
		///報酬情報(一致してるイベントポイント)
		///</summary>
		public SimJsonRankingPointRewardData[] pointRewards = new SimJsonRankingPointRewardData[0];
		///<summary>
		///報酬情報(次のポイント報酬)
		///</summary>
		public SimJsonRankingPointRewardData nextPointReward = new SimJsonRankingPointRewardData();
		///<summary>
		///次の報酬獲得までのポイント
		///</summary>
		public int eventPointNextReward;
		///<summary>
		///天のいたずらギア箱プレゼント枚数
		///</summary>
		public int gearPresentNum;
	}
}
