/*
 * Four bytes in memory order, one view of in_addr_S_un.
 */
namespace Dorbetor.BranetoDef
{
    public struct in_addr_S_un_S_un_b
    {		
        public byte s_b1;
        public byte s_b2;
        public byte s_b3;
        public byte s_b4;
    }
}
