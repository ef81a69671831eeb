/*
 * Two enums: the kind of a debug menu item, and the result of a menu action.
 */
namespace DRAROTEC
{
    public enum SysDebugMenuItemType
    {
        ToggleValue,
        TextValue,
        ButtonValue,
        ChildWindow
    }

    public enum SysDebugMenuResultType
    {
        None,
        Back,
        Next,
        Swap,
        Top
    }
}
