using System;

namespace Simulation
{
    /// <summary>
    /// One stage of a quest time bonus: the stage holds until the quest time reaches time
    /// (milliseconds); color is the id of the BattleRules time bonus rule (icon and gauge).
    /// </summary>
    public class SimJsonTimeBonusData
    {
        public Int32   time = default(Int32);
        public Int32   color = default(Int32);
    }
}
