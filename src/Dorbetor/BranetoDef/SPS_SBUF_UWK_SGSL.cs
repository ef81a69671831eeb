/*
 * A single int, one view of the SPS_SBUF_uwk union.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_SBUF_UWK_SGSL
    {
        public int pad;
    }
}
