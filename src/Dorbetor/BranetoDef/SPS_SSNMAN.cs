/*
 * Two ushorts share 4 bytes before attr; a pointer and six inline uints follow.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct SPS_SSNMAN
    {
        public ushort txSsn;
        public ushort cSsn;
        public int attr;
        public System.IntPtr queH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] queWork;
    }
}
