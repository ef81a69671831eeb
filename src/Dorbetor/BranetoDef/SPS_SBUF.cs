/*
 * Mirrors a native buffer record with four link pointers, two SPS_SBUF_CK address-size pairs, an
 * overlapping work area and address fields, all in declaration order.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_SBUF
    {
        public System.IntPtr frgmntNextH;
        public System.IntPtr frgmntPrevH;
        public System.IntPtr packetNextH;
        public System.IntPtr packetPrevH;
        public SPS_SBUF_CK bufS;
        public SPS_SBUF_CK curS;
        public System.IntPtr workP;
        public System.IntPtr coSbufH;
        public short sackSize;
        public ushort flags;
        public SPS_SBUF_uwk uwk;
        public int rwnd_decrease;
        public uint ch_attr;
        public byte ch;

        /// <summary>
        /// ch plus these 3 bytes span 4, so fromaddr lands on a 4-byte boundary.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] reserved;
        public uint fromaddr;
        public uint toaddr;
        public ushort fromport;
        public ushort toport;
        public System.IntPtr tcbH;
    }
}
