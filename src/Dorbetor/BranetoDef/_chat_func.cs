/*
 * Cdecl callback type; the callee can write back through the ref uint.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void _chat_func(ref uint param0, SPE_SYS_CH_TYPE param1, System.IntPtr param2);
}
