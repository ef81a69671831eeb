/*
 * Mirrors a native record with ids, a ticket number, the SPS_TICKETOBJ_u union, a status, a
 * six-uint work array and Prev/Next links.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{	
    public struct SPS_TICKETOBJ
    {
        public uint srcSPID;
        public int result;
        public int cmd;
        /// <summary>
        /// ticket, chno and objtype fill 4 bytes (2 + 1 + 1) before objnum.
        /// </summary>
        public ushort ticket;
        public byte chno;
        public sbyte objtype;
        public int objnum;
        public SPS_TICKETOBJ_u u;
        public SPE_TICKET_STAT status;
        public int minbufsize;
        public int datasize;
        public System.IntPtr sbQueH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] queWork;
        public System.IntPtr Prev;
        public System.IntPtr Next;
    }
}
