/*
 * Response record for the in-game Facebook user check; strings start empty, and lastLoginTime is a
 * long.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonCheckFbUserIdInGame
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public string account = string.Empty;
		public string uuid = string.Empty;
		public string name = string.Empty;
		public int level;
		public long lastLoginTime;
	}
}
