/*
 * Holds a result code, a status value and message text.
 */
namespace Simulation
{
	public class SimJsonWorldOpen
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
	}
}
