/*
 * Cdecl callback type taking one raw pointer, invocable from native code.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SPS_TMROBJ_func(System.IntPtr param);
}
