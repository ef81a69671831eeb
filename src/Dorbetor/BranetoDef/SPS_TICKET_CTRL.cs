/*
 * A short, a ushort and two embedded pointer-pair lists, copied by value.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_TICKET_CTRL
    {
        public short initialize;
        public ushort NextTktNo;
        public SPS_TICKETOBJ_LIST actvList;
        public SPS_TICKETOBJ_LIST freeList;
    }
}
