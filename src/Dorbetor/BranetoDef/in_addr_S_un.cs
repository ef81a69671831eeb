/*
 * Three views of the same 4 bytes; on little-endian hosts s_b1 = 1 through s_b4 = 4 gives S_addr
 * 0x04030201.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    [StructLayout(LayoutKind.Explicit)]
    public struct in_addr_S_un
    {	
        [FieldOffset(0)]
        public in_addr_S_un_S_un_b S_un_b;
        [FieldOffset(0)]
        public in_addr_S_un_S_un_w S_un_w;
        [FieldOffset(0)]
        public uint S_addr;
    }
}
