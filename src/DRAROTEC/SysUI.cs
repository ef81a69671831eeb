/*
 * UI enums for asset bundle source, anchor placement, layer numbers, layer bit masks and panel
 * identifiers.
 */
namespace DRAROTEC
{
    public enum SysAssetBundleLoadFrom
    {
        StreamingAssets,
        DownloadServer
    }

    public enum SysUIAnchorType
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
        CenterScale,
        Sprite3d
    }

    public enum SysUILayerId
    {
        Type0 = 0x1b,
        Debug = 0x1c,
        System = 0x1d,
        Dialog = 30,
        Main = 0x1f
    }

    /// <summary>
    /// Each mask is 1 shifted left by the matching layer id, e.g. Dialog 30 gives 0x40000000; All
    /// covers bits 28–31 but not bit 27 of Type0.
    /// </summary>
    public enum SysUILayerMask : uint
    {
        All = 0xf0000000,
        Debug = 0x10000000,
        Dialog = 0x40000000,
        Main = 0x80000000,
        System = 0x20000000
    }

    public enum SysUIPanelId
    {
        None,
        Debug,
        System,
        Dialog,
        Main,
        UserBegin = 100
    }
}
