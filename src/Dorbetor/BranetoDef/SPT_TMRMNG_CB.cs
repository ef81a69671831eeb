/*
 * Cdecl callback type with a single raw pointer argument.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SPT_TMRMNG_CB(System.IntPtr param0);
}
