/*
 * Plain data for a multi-battle start response, carrying msHost and msPort next to res, msg and
 * stat.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeMultiBattleStart
	{
		public int			res;
		public string		msg = string.Empty;
		public int			stat;
		public string		msHost = string.Empty;
		public int			msPort;
	}
}
