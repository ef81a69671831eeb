/*
 * Data holder pairing a day count with a default-constructed reward object.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimJsonContinueLoginBonusData
    {
        public int days;
        public SimJsonRewardData reward = new SimJsonRewardData();
    }

}
