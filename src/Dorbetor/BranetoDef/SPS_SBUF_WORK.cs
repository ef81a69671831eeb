/*
 * Two link pointers, two embedded SPS_SBUF_QUE headers copied by value, a pointer and two shorts.
 */
namespace Dorbetor.BranetoDef
{	
    public struct SPS_SBUF_WORK
    {
        public System.IntPtr nextH;
        public System.IntPtr prevH;
        public SPS_SBUF_QUE spLfreeQueS;
        public SPS_SBUF_QUE spCfreeQueS;
        public System.IntPtr sbHeapH;
        public short numLbuf;
        public short workFlag;
    }
}
