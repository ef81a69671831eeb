/*
 * Three string fields, each starting as an empty string rather than null.
 */
namespace Simulation
{
    public class SimJsonBanner {
        public string filename = string.Empty;
        public string md5 = string.Empty;
        public string url = string.Empty;
    }
}
