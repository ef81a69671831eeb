/*
 * One pointer field, overlaid at offset 0 in SPS_SBUF_uwk.
 */
namespace Dorbetor.BranetoDef
{	
    public struct SPS_SBUF_UWK_SIF
    {
        public System.IntPtr save_rcv_sfh;
    }
}
