/*
 * Four ints, 16 bytes, the largest view of SPS_TICKETOBJ_u.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_TKTOBJ_TIME
    {
        public int cl_sec;
        public int cl_usec;
        public int sv_sec;
        public int sv_usec;
    }
}
