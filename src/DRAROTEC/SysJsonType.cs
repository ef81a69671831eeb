/*
 * Tags the kind of a JSON value; Invalid is -1, outside the kinds 0–6.
 */
namespace DRAROTEC
{
    using System;

    public enum SysJsonType
    {
        Invalid = -1,
        Null = 0,
        Dictionary = 1,
        List = 2,
        String = 3,
        Double = 4,
        Long = 5,
        Bool = 6
    }
}
