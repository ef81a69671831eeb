/*
 * Overlays four views and a pad at offset 0; the pad, 14 ints × 4 = 56 bytes, is the largest
 * member and fixes the size. Writing one view overwrites the others.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_SBUF_uwk
    {		
        [FieldOffset(0)]
        public unsafe fixed int pad[14];
        [FieldOffset(0)]
        public SPS_SBUF_UWK_SIF sbf_uwk_sif;
        [FieldOffset(0)]
        public SPS_SBUF_UWK_ESCTP sbf_uwk_esctp;
        [FieldOffset(0)]
        public SPS_SBUF_UWK_SGSL sbf_uwk_sgsl;
        [FieldOffset(0)]
        public SPS_SBUF_UWK_SPL sbf_uwk_spl;
    }
}
