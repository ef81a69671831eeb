/*
 * An int flag followed by an embedded SPS_BLFSH value.
 */
namespace Dorbetor.BranetoDef
{		
    public struct SPS_SGSL_CRYPT
    {
        public int cryptFlag;
        public SPS_BLFSH bfS;
    }
}
