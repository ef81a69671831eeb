namespace Simulation
{
    /// <summary>
    /// Phases of cmdDummyServer in the orb requests: the dummy server sequence is started, then
    /// its result is taken (phase counts up from 0).
    /// </summary>
    public enum SeqPhase
    {
        DUMMY_SERVER = 0,
        DONE = 1,
    }
}
