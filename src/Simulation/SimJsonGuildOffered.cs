/*
 * Holds res, stat and msg plus offerList and friendList arrays, both starting empty.
 */
namespace Simulation
{
	public class SimJsonGuildOffered
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		public SimJsonGuildData[] offerList = new SimJsonGuildData[0];
		public SimJsonPlayerData[] friendList = new SimJsonPlayerData[0];
	}
}
