/*
 * Sequential 16-byte record: uint, two ushorts, uint and int (4 + 2 + 2 + 4 + 4).
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_SETPINGTARGET
    {	
        public uint remote_addr;
        public ushort remote_port;
        public ushort reserved;
        public uint signature;
        public int timeout;
    }
}
