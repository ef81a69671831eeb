/*
 * Plain data for a multi-battle result response; msg starts empty and both nested results start as
 * new objects.
 */
using DRAROTEC;
using Simulation;
namespace Simulation
{
	public class SimJsonCompeMultiBattleResult
	{
		public int			res;
		public string		msg = string.Empty;
		public int			stat;
		public SimJsonQuestResultData	questResult = new SimJsonQuestResultData();
		public SimJsonCompeResultData	compeResult = new SimJsonCompeResultData();
	}
}
