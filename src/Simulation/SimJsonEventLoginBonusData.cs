/*
 * Holds login bonus event data: a day count, a reward array that starts empty, and banner and bg
 * values.
 */
namespace Simulation {
    public class SimJsonEventLoginBonusData {
        public int	days;   // default:0
        public SimJsonLoginBonusRewardData[]	rewards = new SimJsonLoginBonusRewardData[0];
        public int	banner;
        public int	bg;
    }
}
