/*
 * Window change kinds, with None first so it is the default, and three fade composition modes.
 */
namespace Simulation
{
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
}
