/*
 * Window animation direction (next, back, center) and show or hide type.
 */
namespace Simulation
{
    public enum SimWindowAnimationDirection
    {
        Next,
        Back,
        Center
    }

    public enum SimWindowAnimationType
    {
        Show,
        Hide
    }
}
