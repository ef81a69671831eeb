/*
 * Plain data for a multi-battle parameter response; every string, array and nested object starts
 * non-null, with strings empty and arrays zero-length, so readers can iterate without null checks.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeMultiBattleParameter
	{
		public int			res;
		public string		msg = string.Empty;
		public int			stat;
		public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData();
		public SimJsonBattlePlayerData[] battlePlayer = new SimJsonBattlePlayerData[0];
		public SimJsonBattleMonsterSet[] battleMonsterSet = new SimJsonBattleMonsterSet[0];
		public string		bgTexture = string.Empty;
		public int			cp;
		public SimJsonCompeEntryPlayerData[] entryPlayer = new SimJsonCompeEntryPlayerData[0];
	}
}
