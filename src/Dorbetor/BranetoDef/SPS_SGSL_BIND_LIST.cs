/*
 * An int count followed by 128 inline SPS_BIND_CH entries, marshaled at full length whatever num
 * holds.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct SPS_SGSL_BIND_LIST
    {
        public int num;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public SPS_BIND_CH[] bindChArray;
    }
}
