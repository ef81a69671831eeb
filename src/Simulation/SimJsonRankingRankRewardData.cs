namespace Simulation
{
	///<summary>
	///ランキング順位報酬
	///</summary>
	public class SimJsonRankingRankRewardData
	{
		///<summary>
		///ランキング上限順位
		///</summary>
		public int rankUpper;
		///<summary>
		///ランキング下限順位
		///</summary>
		public int rankLower;
		///<summary>
		///順位報酬
		///</summary>
		public SimJsonRewardData[] rankReward = new SimJsonRewardData[0];
	}
}
