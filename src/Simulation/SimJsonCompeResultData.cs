/*
 * Holds one result: integer points and ranks, a text rank, arrays of player results and rewards,
 * and a nested event result. The arrays start empty and eventResult starts as a new object, so a
 * fresh instance has no null members to iterate.
 */
namespace Simulation
{
    /// <summary>
    /// 闘技場interop用
    /// </summary>
	public class SimJsonCompeResultData
	{
        public int questId;

        public SimJsonCompeEntryPlayerData[] playerResult = new SimJsonCompeEntryPlayerData[0];

        public string rank = string.Empty;

        public int rankPoint;

        public int order;

        public int orderPoint;

        public int beforeHunterRank;

        public int beforeHunterPoint;

        public int beforeHunterPointNext;

        public int afterHunterRank;

        public int afterHunterPoint;

        public int afterHunterPointNext;

        public SimJsonRewardData[] rankupReward = new SimJsonRewardData[0];

        public SimJsonRewardData[] orderReward = new SimJsonRewardData[0];

        public SimJsonCompeEventResultData eventResult = new SimJsonCompeEventResultData();

        public SimJsonCompeResultData()
        {
        }
	}
}
