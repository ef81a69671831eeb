/*
 * Holds one quest room's fields as plain public data. The nested degree, player and qualify
 * objects are created up front, so they start non-null.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestRoomData
	{
		/// <summary>
		/// Starts as an empty string rather than null, as name does.
		/// </summary>
		public string msHost = string.Empty;
		public int msPort;
		public int distSpid;
		public int lobbySpid;
		public int roomSpid;
		public int questType;
		public int eventType;
		public int questId;
		public int joinNum;
		public bool isPassword;
		public int rank;
		public int level;
		public int friend;
		public int totalPower;
		public int gender;
		public int weaponGearId;
		public int headGearId;
		public int bodyGearId;
		public int armGearId;
		public int face;
		public int userId;
		public int rec;
		public SimJsonDegreeData degreeData = new SimJsonDegreeData();
		public string name = string.Empty;
		public SimJsonPlayerData player = new SimJsonPlayerData();
		public SimJsonQuestQualifyData QuestQualifyData = new SimJsonQuestQualifyData();
	}
}
