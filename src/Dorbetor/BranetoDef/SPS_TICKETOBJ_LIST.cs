/*
 * pHead and pTail raw pointers, copied as addresses only.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_TICKETOBJ_LIST
    {
        public System.IntPtr pHead;
        public System.IntPtr pTail;
    }
}
