/*
 * Pairs an address with an int size, copied by value wherever embedded.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_SBUF_CK
    {
        public System.IntPtr adrP;
        public int size;
    }
}
