/*
 * Two uint values, objSPID and objAttr, packed sequentially into 8 bytes.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_RES_QUERY_DATA
    {
        public uint objSPID;
        public uint objAttr;
    }
}
