/*
 * Plain data holder for a user's parameters, with no methods. All numeric fields default to 0,
 * both strings default to empty, and both arrays default to zero-length.
 */
using DRAROTEC;
using Simulation;

namespace Simulation {
	//------------------------------------------------------------------------------
	// JSON DATA CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserParam {
		//--------------------------------------------------------------------------
		// USER FIELD. 
		public int userId = 0;
		public int level = 0;
		public int exp = 0;
		public int expNext = 0;
		public int stamina = 0;
		public int staminaMax = 0;
		public int staminaStepTime = 0;
		public int staminaNextTime = 0;
		public int coin = 0;
		public int gold = 0;
		public int cp = 0;
		public int fp = 0;
		public int license = 0;
		public int licenseMax = 0;
		public int licenseStepTime = 0;
		public int licenseNextTime = 0;
		public int gift = 0;
		public int info = 0;
		public int friendRequest = 0;
		public int degree = 0;
		public int mission = 0;
		public int missionNo = 0;
		public int newMonster = 0;
		public int ticket = 0;
		public int competition = 0;
		public int gear = 0;
		public int gearMax = 0;
		public int friendNum = 0;
		public int friendMax = 0;
		public int deckNo = 0;
		public int rainbowGearPaid = 0;
		public int rainbowGearFree = 0;
		public int potStamina = 0;
		public int potPower = 0;
		public int orbToreru = 0;
		public string name = string.Empty;
		/// <summary>
		/// Starts as a zero-length array rather than null, so callers can read Length or loop over
		/// it without a null check unless something assigns null.
		/// </summary>
		public SimJsonDegreeData[] newDegrees = new SimJsonDegreeData[0];
		public string friendcode = string.Empty;
		public SimJsonMonsterpediaRewardData[] monsterpediaReward = new SimJsonMonsterpediaRewardData[0];

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
	}
}
