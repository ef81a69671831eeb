/*
 * Another SPS_SBUF_uwk view: two uints, two bytes, a short and two ints, 20 bytes in all.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_SBUF_UWK_SPL
    {
        public uint srcSPID;
        public uint dstSPID;
        public byte cmd;
        public byte read_status;
        public short minbufsize;
        public int datasize;
        public int length;
    }
}
