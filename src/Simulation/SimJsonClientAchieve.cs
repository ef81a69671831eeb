/*
 * Plain response record: two integers and a message that starts empty.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonClientAchieve
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
	}
}
