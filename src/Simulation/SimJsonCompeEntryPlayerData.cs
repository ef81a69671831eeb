/*
 * Data for one entered player: ids for rank and gear, name, level, power, appearance values, a
 * degreeData object created by default, and order and score.
 */
namespace Simulation
{
	public class SimJsonCompeEntryPlayerData
	{
		public int hunterRankId;
		public int userId;
		public string name = string.Empty;
		public int level;
		public int totalPower;
		public int gender;
		public int weaponGearId;
		public int headGearId;
		public int bodyGearId;
		public int armGearId;
		public int face;
		public SimJsonDegreeData degreeData = new SimJsonDegreeData ();
		public string rank = string.Empty;
		public int friend;
		public bool favorite;
		public int order;
		public int score;

		public SimJsonCompeEntryPlayerData ()
		{}
	}
}
