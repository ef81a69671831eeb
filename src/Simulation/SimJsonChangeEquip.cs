/*
 * Plain response record whose string and array fields start empty, not null.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonChangeEquip
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public SimJsonDeckData[] deckData = new SimJsonDeckData[0];
		public int nextTutorialId;
	}
}
