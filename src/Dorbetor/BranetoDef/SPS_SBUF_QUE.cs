/*
 * Four raw pointers followed by two int counts; SPS_SBUF_WORK embeds two copies by value.
 */
namespace Dorbetor.BranetoDef
{	
    public struct SPS_SBUF_QUE
    {
        public System.IntPtr nextH;
        public System.IntPtr prevH;
        public System.IntPtr headH;
        public System.IntPtr tailH;
        public int numSbuf;
        public int numData;
    }
}
