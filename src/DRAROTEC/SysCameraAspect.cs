/*
 * Camera aspect choices: automatic, three fixed ratios, free form, or none.
 */
namespace DRAROTEC
{
    public enum SysCameraAspect
    {
        Auto,
        Aspect_9_16_iPhone5,
        Aspect_2_3_iPhone4,
        Aspect_3_4_iPad,
        Free,
        None
    }
}
