/*
 * Six cdecl delegate fields share offset 0, so only one is stored; assigning any replaces the
 * others, and the stored delegate must stay referenced while native code holds its pointer.
 */
using System.Runtime.InteropServices;

namespace Dorbetor.BranetoDef
{
    [StructLayout(LayoutKind.Explicit)]
    public struct SPS_SYS_CH_SETTING_func
    {	
        [FieldOffset(0)]
        public _cmd_func cmd_func;
        [FieldOffset(0)]
        public _un_cmd_func un_cmd_func;
        [FieldOffset(0)]
        public _evt_func evt_func;
        [FieldOffset(0)]
        public _chat_func chat_func;
        [FieldOffset(0)]
        public _un_chat_func un_chat_func;
        [FieldOffset(0)]
        public _login_func login_func;
    }
}
