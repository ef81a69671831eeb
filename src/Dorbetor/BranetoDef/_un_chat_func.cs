/*
 * Cdecl callback with the same shape as _chat_func, one of SPS_SYS_CH_SETTING_func's overlaid
 * fields.
 */
using Dorbetor.BranetoDef;
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void _un_chat_func(ref uint param0, SPE_SYS_CH_TYPE param1, System.IntPtr param2);
}
