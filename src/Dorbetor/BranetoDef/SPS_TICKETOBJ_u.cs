/*
 * Overlays attr, spid and a 16-byte time record; writing attr or spid overwrites time.cl_sec.
 */
using System.Runtime.InteropServices;
using Dorbetor.BranetoDef;

namespace Dorbetor.BranetoDef
{
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_TICKETOBJ_u
    {		
        [FieldOffset(0)]
        public uint attr;
        [FieldOffset(0)]
        public SPS_TKTOBJ_TIME time;
        [FieldOffset(0)]
        public uint spid;
    }
}
