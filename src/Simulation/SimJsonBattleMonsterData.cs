/*
 * Holds twenty-three int values, a float stayTime, two strings, five arrays of nested data and a
 * nested option object.
 */
namespace Simulation
{
    public class SimJsonBattleMonsterData {
        public int monsterId;
        public int level;
        public int hp;
        public int power;
        public int defence;
        public int defencePoison;
        public int defenceDarkness;
        public int defenceProvoke;
        public int defenceWeak;
        public int defenceSilence;
        public int defenceKnockout;
        public int defenceAgony;
        public int defenceSleep;
        public int defenceFrame;
        public int defenceFreeze;
        public int defenceSpell;
        public int defenceShock;
        public int flinches;
        public int angry;
        public int attackAngry;
        public int defenceAngry;
        public int critical;
        public int aiBlockId;
        /// <summary>
        /// stayTime is the only float field here.
        /// </summary>
        public float stayTime;
        /// <summary>
        /// Every array starts as a zero-length array and option as a new instance, so a fresh
        /// object can be walked without null checks until one of these fields is reassigned.
        /// </summary>
        public SimJsonBattleMonsterPartsData[] parts = new global::Simulation.SimJsonBattleMonsterPartsData[0];
        /// <summary>
        /// Both text fields start empty rather than null.
        /// </summary>
        public string lengthText = string.Empty;
        public string weightText = string.Empty;
        public SimJsonDropItemData[] dropItems = new global::Simulation.SimJsonDropItemData[0];
        public SimJsonMonsterActionParamData[] actionParams = new global::Simulation.SimJsonMonsterActionParamData[0];
        public SimJsonMonsterActionOrderData[] actionOrders = new global::Simulation.SimJsonMonsterActionOrderData[0];
        public SimJsonMonsterActionJudgeData[] actionJudges = new global::Simulation.SimJsonMonsterActionJudgeData[0];
        public SimJsonMonsterOptionData option = new global::Simulation.SimJsonMonsterOptionData();
    }
}
