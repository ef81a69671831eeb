/*
 * Holds only res, msg and stat, which SimSeqHttpRequestBattleDetail's result getters read.
 */
namespace Simulation
{
    public class SimJsonBattleDetail {
        public int res;
        public string msg = string.Empty;
        public int stat;
    }
}
