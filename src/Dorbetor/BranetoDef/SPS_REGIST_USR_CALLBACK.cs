/*
 * Holds two raw addresses and an int chno, marshaled in declaration order.
 */
using Dorbetor.BranetoDef;

namespace Dorbetor.BranetoDef
{
    public struct SPS_REGIST_USR_CALLBACK
    {
        public System.IntPtr func;
        public System.IntPtr userdata;
        public int chno;
    }
}
