/*
 * Size = 16 pads the fields' 9 bytes (2 + 2 + 4 + 1) to a fixed 16.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct sockaddr_in
    {	
        public short sin_family;
        public ushort sin_port;
        public in_addr sin_addr;
        [MarshalAs(UnmanagedType.I1)]
        public sbyte sin_zero;
    }
}
