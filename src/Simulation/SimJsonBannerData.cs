/*
 * Three strings defaulting to empty plus an int jump, mapped to JSON by
 * SimJsonBannerDataSerializer.
 */
namespace Simulation
{
    public class SimJsonBannerData {
        public string filename = string.Empty;
        public string hash = string.Empty;
        public string url = string.Empty;
        public int jump;
    }
}
