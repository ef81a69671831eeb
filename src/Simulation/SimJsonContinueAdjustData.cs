/*
 * Plain data holder: a continue count plus hp, attack and defense down values.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimJsonContinueAdjustData
    {
        public int continueCount;
        public int downHp;
        public int downAttack;
        public int downDefense;
    }

}
