/*
 * Three camera kinds, numbered 0 to 2 in declared order.
 */
namespace DRAROTEC
{
    public enum SysCameraType
    {
        Clip,
        Ortho,
        UICamera
    }
}
