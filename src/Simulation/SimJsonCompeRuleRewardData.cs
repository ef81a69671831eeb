/*
 * Wraps one array of rewards, which starts empty, not null.
 */
namespace Simulation
{
    /// <summary>
    /// 闘技場interop用
    /// </summary>
	public class SimJsonCompeRuleRewardData
	{
        public SimJsonRewardData[] reward = new SimJsonRewardData[0];

        public SimJsonCompeRuleRewardData()
        {
        }
	}
}
