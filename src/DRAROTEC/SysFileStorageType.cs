/*
 * Combinable storage flags; Default equals Compress (1), so Compress | Temporary gives 3.
 */
namespace DRAROTEC
{
    using System;

    [Flags]
    public enum SysFileStorageType
    {
        None,
        Compress,
        Temporary,
        Default = 1
    }
}
