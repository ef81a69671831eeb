/*
 * Ranking entry for one player: position, points, identity, level, power, gear ids, face, a degree
 * object and friend and favorite values; name and degreeData start non-null.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeRankPlayerData
	{
		public int			order;
		public int			point;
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
		public int			face;
		public SimJsonDegreeData	degreeData = new SimJsonDegreeData();
		public int			friend;
		public bool			favorite;
	}
}
