/*
 * Same signature as _chat_func and _un_cmd_func, so one method can back all three.
 */
using Dorbetor.BranetoDef;
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void _cmd_func(ref uint param0, SPE_SYS_CH_TYPE param1, System.IntPtr param2);
}
