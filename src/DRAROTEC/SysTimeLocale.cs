/*
 * Time locale choices; Default is -1, apart from the values 0–2.
 */
namespace DRAROTEC
{
    public enum SysTimeLocale
    {
        Default = -1,
        JST = 0,
        GMT = 1,
        Local = 2
    }
}
