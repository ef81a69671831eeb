using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	////////////////////////////////////////////////////////////////
	// Json Class
	////////////////////////////////////////////////////////////////	
	public class SimJsonFriendBattleRecord {
		/** Result code */
		public int                         res = default(int);
		/**  Error Message  */
		public string                      msg = string.Empty;
		/**  Response code */
		public int                         stat = default(int);
		/**  Battle Record List  */
		public SimJsonPlayerData[]    user_list = new SimJsonPlayerData[0];
	}
}
