/*
 * Mirrors a native record of raw pointers, fixed uint work arrays, timing values and an embedded
 * SPS_SGSL_CRYPT, marshaled in declaration order.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    public struct SPS_SGSL_TCB
    {
        public System.IntPtr pEsctpTcb;
        public System.IntPtr pSifTcb;
        public System.IntPtr pUlTcb;
        public System.IntPtr TxBufH;
        public System.IntPtr TxQH;
        /// <summary>
        /// Six uints, 24 bytes inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] TxQWk;
        public int transport;
        public System.IntPtr recvTimer;
        public System.IntPtr sendTimer;
        public uint RecvInterval;
        public uint SendInterval;
        public int RetryKeepAlive;
        public short SendCounter;
        public short reserved;
        public SPS_SGSL_CRYPT crypt;
        public int lastStat;
        /// <summary>
        /// Sixteen uints, 64 bytes inline at the end of the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public uint[] tmngWork;
    }
}
