/*
 * Four bytes marshaled inline, forming the address inside sockaddr_in.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct in_addr
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] sin_addr;
    }
}
