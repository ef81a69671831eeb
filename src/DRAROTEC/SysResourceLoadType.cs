/*
 * Resource load modes: one immediate and two asynchronous variants, valued 0–2.
 */
namespace DRAROTEC
{
    public enum SysResourceLoadType
    {
        Immediate,
        Async,
        AsyncEntire
    }
}
