/*
 * One view of the SPS_SBUF_uwk union; on 64-bit it takes 32 bytes (24 on 32-bit), within the
 * union's 56.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_SBUF_UWK_ESCTP
    {	
        public uint time_sent;
        public uint tsn;
        public sbyte retrans_cnt;
        public sbyte TsnMissinCnt;
        public short RUboundary;
        public ushort frgCnt;
        public ushort chsn;
        public System.IntPtr psack;
        public byte flag;
        [MarshalAs(UnmanagedType.U1)]
        public byte pad;
    }
}
