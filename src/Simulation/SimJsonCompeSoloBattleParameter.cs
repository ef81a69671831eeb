/*
 * Holds a solo battle setup: the integers res, stat and cp, a message, battle parameters, arrays
 * of players, monster sets and entry players, and a bgTexture string. Every reference field starts
 * empty or new, not null.
 */
namespace Simulation
{
	public class SimJsonCompeSoloBattleParameter
	{
        public int res;

        public int stat;

        public string msg = string.Empty;

        public int cp;

        public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData();

        public SimJsonBattlePlayerData[] battlePlayer = new SimJsonBattlePlayerData[0];

        public SimJsonBattleMonsterSet[] battleMonsterSet = new SimJsonBattleMonsterSet[0];

        public string bgTexture = string.Empty;

        public SimJsonCompeEntryPlayerData[] entryPlayer = new SimJsonCompeEntryPlayerData[0];

        public SimJsonCompeSoloBattleParameter()
		{
		}
	}
}
