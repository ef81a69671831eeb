
namespace Simulation
{
	/// <summary>
	/// SimJsonSoulIsNewOff のデータ.
	/// </summary>
	public class SimJsonSoulIsNewOff
	{					
		/// <summary>
		/// Uses the same res, stat and msg layout that the request base reads through its result
		/// code, status and message getters.
		/// </summary>
		public int res;			// res
		
		public int stat;		// stat

		public string msg = string.Empty;			// msg
	}
}
