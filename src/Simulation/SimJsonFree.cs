namespace Simulation
{
    /// <summary>
    /// Values shared by the requests and replies.
    /// </summary>
    public class SimJsonFree
    {
        /// <summary>
        /// A flag sent as a number.
        /// </summary>
        public enum COMMON_FLAG
        {
            OFF = 0,
            ON = 1,
        }
    }
}
