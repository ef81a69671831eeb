/*
 * Plain data holder for a comeback login bonus: counters, two strings, and today's and tomorrow's
 * reward arrays, which start empty rather than null.
 */
namespace Simulation
{
	public class SimJsonComebackLoginBonusData
	{
		public int banner;
		public int bg;
		public string period = string.Empty;
		public string title = string.Empty;
		public int loginDays;
		public int remainDays;
		public SimJsonRewardData[] todayRewards = new SimJsonRewardData[0];
		public SimJsonRewardData[] tomorrowRewards = new SimJsonRewardData[0];

		public SimJsonComebackLoginBonusData ()
		{}
	}
}
