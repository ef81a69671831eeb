/*
 * Holds ints, address fields and msg, an inline 15-character buffer that keeps at most 14
 * characters plus its terminating null; longer strings are truncated.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_SIF_LASTERR
    {
        public int ErrNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string msg;
        public int protocol;
        public uint local_addr;
        public uint remote_addr;
        public ushort local_port;
        public ushort remote_port;
    }
}
