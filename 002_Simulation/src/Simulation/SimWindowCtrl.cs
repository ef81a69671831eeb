namespace Simulation
{
    /// <summary>
    /// None is zero, so a default-initialized change request means no transition.
    /// </summary>
    public enum SimWindowChangeType
    {
        None,
        Next,
        Back,
        Bookmark,
        Top,
        Exit,
        Open,
        Close
    }

    public enum SimWindowCompositionType
    {
        FadeBG,
        FadeAlpha,
        FadeBlack
    }

    /// <summary>
    /// Values rise from None to Active in listed order; any comparison by value depends on that
    /// order.
    /// </summary>
    public enum SimWindowState
    {
        None,
        Hidden,
        Disactive,
        Active
    }
}
