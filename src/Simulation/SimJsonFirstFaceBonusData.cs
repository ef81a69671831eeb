/*
 * Holds a reward and an integer count, which its serializer reads from and writes to JSON.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	////////////////////////////////////////////////////////////////
	// Json Class
	////////////////////////////////////////////////////////////////	
	public class SimJsonFirstFaceBonusData {
		public SimJsonRewardData   reward = new SimJsonRewardData();
		public int                 firstFaceNum = default(int);
	}
}
