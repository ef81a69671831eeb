/*
 * Holds res, msg and stat, with a nested SimJsonBadgeData that starts as an empty instance.
 */
namespace Simulation
{
    public class SimJsonBadgeInfo {
        public int res;
        public string msg = string.Empty;
        public int stat;
        public SimJsonBadgeData badgeData = new global::Simulation.SimJsonBadgeData();
    }
}
