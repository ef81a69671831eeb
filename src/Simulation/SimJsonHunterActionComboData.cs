/*
 * Combo entry: an id plus its list of combo parameters, empty by default.
 */
using System;


namespace Simulation
{
    public class SimJsonHunterActionComboData
    {
        public Int32   comboId = default(Int32);
        public SimJsonHunterActionComboParamData[] combos = new SimJsonHunterActionComboParamData[0];
    }
}
