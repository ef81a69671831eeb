/*
 * Response record for a solo battle: status fields, cp, player, monster-set and entry arrays, and
 * a texture name. The arrays start empty.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonComSoloBattleParameter
	{
		public int res;
		public string msg = string.Empty;
		public int stat;
		public int cp;
		public SimJsonBattlePlayerData[] battlePlayer = new SimJsonBattlePlayerData[0];
		public SimJsonBattleMonsterSet[] battleMonsterSet = new SimJsonBattleMonsterSet[0];
		public string bgTexture = string.Empty;
		public SimJsonCompeEntryPlayerData[] entryPlayer = new SimJsonCompeEntryPlayerData[0];
	}
}
