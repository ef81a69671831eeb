/*
 * Plain response record for CheckFbUserId whose string fields start empty, not null.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonCheckFbUserId
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public string account = string.Empty;
		public string uuid = string.Empty;
	}
}
