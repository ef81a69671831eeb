/*
 * Holds a title, rule text, an array of reward groups and two integer point tables. Every field
 * starts empty rather than null.
 */
namespace Simulation
{
    /// <summary>
    /// 闘技場interop用
    /// </summary>
	public class SimJsonCompeRuleData
	{
        public string title = string.Empty;

        public string rule = string.Empty;

        public SimJsonCompeRuleRewardData[] reward = new SimJsonCompeRuleRewardData[0];

        public int[] rankPoint = new int[0];

        public int[] orderPoint = new int[0];

        public SimJsonCompeRuleData()
        {
        }
	}
}
