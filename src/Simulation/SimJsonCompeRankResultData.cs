/*
 * Ranking result row holding order, a rank string, a score, and the player's identity, level,
 * power, gender and gear ids; both strings start empty, not null.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeRankResultData
	{
		public int			order;
		public string		rank = string.Empty;
		public int			score;
		public int			hunterRankId;
		public int			userId;
		public string		name = string.Empty;
		public int			level;
		public int			totalPower;
		public int			gender;
		public int			weaponGearId;
		public int			headGearId;
		public int			bodyGearId;
		public int			armGearId;
	}
}
