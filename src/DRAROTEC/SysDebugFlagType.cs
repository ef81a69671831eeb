/*
 * Debug flag identifiers; Num, valued 9, counts every member before it including Dummy.
 */
namespace DRAROTEC
{
    public enum SysDebugFlagType
    {
        Dummy,
        SysPerformanceMeter,
        SysCommandStatus,
        SysDebugResource,
        SysDebugLogDisableAutoDisp,
        SysDebugLogDisableLogFile,
        SysLabelCheck,
        SysDownloadTest,
        SysPoorMemory,
        Num
    }
}
