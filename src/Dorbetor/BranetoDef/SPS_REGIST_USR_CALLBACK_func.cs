/*
 * Cdecl callback type; the ref third argument lets the callee overwrite that pointer.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SPS_REGIST_USR_CALLBACK_func(System.IntPtr param0, int param1, ref System.IntPtr param2);
}
