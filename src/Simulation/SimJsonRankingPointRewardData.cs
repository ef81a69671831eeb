namespace Simulation
{
	///<summary>
	///累計ポイントごとの報酬
	///</summary>
	public class SimJsonRankingPointRewardData
	{
		///<summary>
		///イベントポイント
		///</summary>
		public int point;
		///<summary>
		///報酬
		///</summary>
		public SimJsonRewardData pointReward = new SimJsonRewardData();
	}
}
