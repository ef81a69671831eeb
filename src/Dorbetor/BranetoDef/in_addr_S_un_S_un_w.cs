/*
 * Two ushorts covering the same 4 bytes as S_addr.
 */
namespace Dorbetor.BranetoDef
{	
    public struct in_addr_S_un_S_un_w
    {		
        public ushort s_w1;
        public ushort s_w2;
    }
}
