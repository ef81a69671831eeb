/*
 * A point threshold with its reward list; reward starts as an empty array.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompePointReward
	{
		public int			point;
		public SimJsonRewardData[] reward = new SimJsonRewardData[0];
	}
}
