/*
 * Cdecl callback with a ref uint and a raw pointer; shares _login_func's signature.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void _evt_func(ref uint param0, System.IntPtr param1);
}
