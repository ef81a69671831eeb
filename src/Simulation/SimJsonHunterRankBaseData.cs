/*
 * Holds hunter rank values as public fields, with strings starting empty and the reward array
 * starting at zero length.
 */
#pragma warning disable 1591
using System.Xml.Serialization;

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonHunterRankBaseData
		{
			
			public int hunterRankId;
			public string name = string.Empty;
			public string shortName = string.Empty;
			public int layer;
			public int rankUpPoint;
			
			public SimJsonRewardData[] reward = new	SimJsonRewardData[0];
			

		}


}
#pragma warning restore 1591
