/*
 * An int, a raw pointer and the SPS_SYS_CH_SETTING_func delegate union.
 */
namespace Dorbetor.BranetoDef
{	
    public struct SPS_SYS_CH_SETTING
    {
        public int chno;
        public System.IntPtr user_data;
        public SPS_SYS_CH_SETTING_func func;
    }
}
