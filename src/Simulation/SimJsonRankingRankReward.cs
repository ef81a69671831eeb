namespace Simulation
{
	///<summary>
	///ランキング順位報酬
	///</summary>
	public class SimJsonRankingRankReward
	{
		///<summary>
		///順位上限
		///</summary>
		public int rankUpper;
		///<summary>
		///順位下限
		///</summary>
		public int rankLower;
		///<summary>
		///報酬
		///</summary>
		public SimJsonRewardData[] reward = new SimJsonRewardData[0];
	}
}
