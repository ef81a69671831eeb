/*
 * Holds a boss flag and its monsters, which start as an empty array.
 */
namespace Simulation
{
    public class SimJsonBattleMonsterSet
    {
        public bool isBoss;
        public SimJsonBattleMonsterData[] monster = new SimJsonBattleMonsterData [0];
    }
}
