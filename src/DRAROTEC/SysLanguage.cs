/*
 * Seven language choices, numbered 0 (Japanese) to 6 (Spanish).
 */
namespace DRAROTEC
{
    public enum SysLanguage
    {
        Japanese,
        English,
        Korean,
        Chinese,
        Taiwan,
        French,
        Spanish
    }
}
