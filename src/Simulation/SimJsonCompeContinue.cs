/*
 * Result of the continue call: result code, status and message text.
 */
namespace Simulation
{
	public class SimJsonCompeContinue
	{
		public int res;
		public int stat;
		public string msg = string.Empty;

		public SimJsonCompeContinue ()
		{}
	}
}
