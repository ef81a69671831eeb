/*
 * Cdecl callback type; the callee may update the ref uint argument.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void _login_func(ref uint param0, System.IntPtr param1);
}
