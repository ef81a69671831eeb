namespace Simulation
{
	///<summary>
	///ランキング累計ポイント報酬
	///</summary>
	public class SimJsonRankingPointReward
	{
		///<summary>
		///イベントポイント
		///</summary>
		public int point;
		///<summary>
		///報酬
		///</summary>
		public SimJsonRewardData reward = new SimJsonRewardData();
	}
}
