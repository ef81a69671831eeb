/*
 * Talk balloon styles; None is 0, so it is the default.
 */
namespace Simulation
{
    public enum SimTalkBalloonType
    {
        None,
        Normal,
        Accent,
        Thinking,
        Monologue
    }
}
