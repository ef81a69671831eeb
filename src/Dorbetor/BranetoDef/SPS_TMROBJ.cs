/*
 * The func delegate marshals as a function pointer, so it must stay referenced while native code
 * may call it.
 */
namespace Dorbetor.BranetoDef
{
    public struct SPS_TMROBJ
    {
        public System.IntPtr nextH;
        public System.IntPtr prevH;
        public uint queToCount;
        public uint remainCount;
        public int stat;
        public SPS_TMROBJ_func func;
        public System.IntPtr obj;
        public short queNum;
        public ushort magic;
    }
}
