using DRAROTEC;
using Simulation;

namespace Simulation {
	//------------------------------------------------------------------------------
	// JSON DATA CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserParam {
		//--------------------------------------------------------------------------
		// USER FIELD. 
		public int userId = (int)0;
		/// <summary>
		/// All counters default to zero until filled.
		/// </summary>
		public int level = (int)0;
		public int exp = (int)0;
		public int expNext = (int)0;
		public int stamina = (int)0;
		public int staminaMax = (int)0;
		public int staminaStepTime = (int)0;
		public int staminaNextTime = (int)0;
		public int coin = (int)0;
		public int gold = (int)0;
		public int cp = (int)0;
		public int fp = (int)0;
		public int license = (int)0;
		public int licenseMax = (int)0;
		public int licenseStepTime = (int)0;
		public int licenseNextTime = (int)0;
		public int gift = (int)0;
		public int info = (int)0;
		public int friendRequest = (int)0;
		public int degree = (int)0;
		public int mission = (int)0;
		public int missionNo = (int)0;
		public int newMonster = (int)0;
		public int ticket = (int)0;
		public int competition = (int)0;
		public int gear = (int)0;
		public int gearMax = (int)0;
		public int friendNum = (int)0;
		public int friendMax = (int)0;
		public int deckNo = (int)0;
		public int rainbowGearPaid = (int)0;
		public int rainbowGearFree = (int)0;
		public int potStamina = (int)0;
		public int potPower = (int)0;
		public int orbToreru = (int)0;
		/// <summary>
		/// Strings start empty rather than null.
		/// </summary>
		public string name = string.Empty;
		/// <summary>
		/// Arrays start empty rather than null, so callers can loop over them without a null check.
		/// </summary>
		public SimJsonDegreeData[] newDegrees = new SimJsonDegreeData[0];
		public string friendcode = string.Empty;
		public SimJsonMonsterpediaRewardData[] monsterpediaReward = new SimJsonMonsterpediaRewardData[0];

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
	}
}
