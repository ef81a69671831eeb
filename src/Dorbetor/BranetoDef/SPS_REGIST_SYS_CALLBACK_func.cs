/*
 * Cdecl callback type that native code can invoke with two raw pointers.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SPS_REGIST_SYS_CALLBACK_func(System.IntPtr param0, System.IntPtr param1);
}
