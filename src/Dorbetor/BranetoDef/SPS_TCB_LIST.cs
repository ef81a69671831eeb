/*
 * Head and Tail raw pointers; copying this struct copies only the addresses.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_TCB_LIST
    {
        public System.IntPtr Head;
        public System.IntPtr Tail;
    }
}
