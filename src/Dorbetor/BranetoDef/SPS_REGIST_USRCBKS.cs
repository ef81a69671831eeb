/*
 * Bundles an int count with one embedded SPS_REGIST_USR_CALLBACK, laid out sequentially for native
 * calls.
 */
using Dorbetor.BranetoDef;

namespace Dorbetor.BranetoDef
{
    public struct SPS_REGIST_USRCBKS
    {
        public int num;
        public SPS_REGIST_USR_CALLBACK cbks;
    }
}
