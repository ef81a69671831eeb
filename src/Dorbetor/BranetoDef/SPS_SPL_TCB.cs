/*
 * Mirrors a native record: a status, address and port fields, a fixed six-uint work array and six
 * raw pointers.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct SPS_SPL_TCB
    {
        public int SplStatus;
        public uint fromaddr;
        public uint toaddr;
        public ushort fromport;
        public ushort toport;
        public int protocol;
        /// <summary>
        /// The two shorts share one 4-byte slot, so SendPendQueH starts at offset 24.
        /// </summary>
        public short server;
        public short logincmd;
        public System.IntPtr SendPendQueH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] SendPendQueWk;
        public System.IntPtr pLlWork;
        public System.IntPtr pSgslTcb;
        public System.IntPtr pUlTcb;
        public System.IntPtr pBindList;
        public System.IntPtr TxBufH;
    }
}
