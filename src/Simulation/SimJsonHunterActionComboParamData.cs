/*
 * Parameters for one combo step; damageRate and addStun default to 100, and the other fields to
 * zero.
 */
using System;


namespace Simulation
{
    public class SimJsonHunterActionComboParamData
    {
        public Int32   actionType = default(Int32);
        public Int32   needRarity = default(Int32);
        public Int32   comboTableMask = default(Int32);
        public Int32   damageRate = 100;
        public Int32   addStun = 100;
    }
}
