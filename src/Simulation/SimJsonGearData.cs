/*
 * Holds one gear record in public fields. orb starts as an empty SimJsonOrbData array rather than
 * null, uniqueId is the only 64-bit integer, three fields are booleans, and the rest are Int32,
 * all starting at zero or false.
 */
using System;

namespace Simulation
{
    public class SimJsonGearData
    {
        public Int32 id;
        public System.Int64 uniqueId;
        /// <summary>
        /// Because orb starts as a zero-length array, callers can read orb.Length or loop over it
        /// without a null check until it is replaced.
        /// </summary>
        public SimJsonOrbData[] orb = new SimJsonOrbData[0];
        public Int32 level;
        public Int32 exp;
        public Int32 power;
        public Int32 critical;
        public Int32 hp;
        public Int32 powerPlus;
        public Int32 criticalPlus;
        public Int32 hpPlus;
        public Int32 powerPlusOrb;
        public Int32 criticalPlusOrb;
        public Int32 hpPlusOrb;
        public Int32 fire;
        public Int32 water;
        public Int32 wood;
        public Int32 light;
        public Int32 dark;
        public Int32 firePlus;
        public Int32 waterPlus;
        public Int32 woodPlus;
        public Int32 lightPlus;
        public Int32 darkPlus;
        public Int32 firePlusOrb;
        public Int32 waterPlusOrb;
        public Int32 woodPlusOrb;
        public Int32 lightPlusOrb;
        public Int32 darkPlusOrb;
        public Int32 exceedLimit;
        public System.Boolean awake;
        public Int32 awakeCount;
        public Int32 gearPower;
        public System.Boolean favorite;
        public System.Boolean isNew;
    }
}
