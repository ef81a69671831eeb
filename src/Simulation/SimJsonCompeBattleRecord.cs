/*
 * One battle record: an order, a score, and date and rank strings.
 */
namespace Simulation
{
	public class SimJsonCompeBattleRecord
	{
		public int order;
		public string date = string.Empty;
		public string rank = string.Empty;
		public int score;

		public SimJsonCompeBattleRecord ()
		{}
	}
}
